/*
 * Admin page that lists star records in a paged repeater, deletes one when a matching id and
 * session token arrive in the query string, and filters by title from a search box. Init sends
 * sessions without the admin marker away before anything else runs. On first load the page may
 * delete, then binds the default list. On postback it only rewires the pager, so later page
 * changes rebind with either the search filter or the default filter. Both binding overloads fill
 * the shared record count field through the data layer and copy it into the pager.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.PublicCommon;
using raltarex.PassComment;

namespace raltarex.AdminInfo.StarManager
{
    /// <summary>
    /// 偶像列表
    /// </summary>
    public partial class StarlistZ : System.Web.UI.Page
    {

        #region sesison验证
        /// <summary>
        /// Runs during Init, ahead of Page_Load, so the redirect happens before any delete or data
        /// binding.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
        #endregion

        #region 延迟加载
        /// <summary>
        /// Parses the starid query value on first read, with -1 meaning not yet parsed. A missing
        /// or non-numeric value makes TryParse store 0, so later reads return 0 without parsing
        /// again and the delete branch, which needs a value above 0, is skipped.
        /// </summary>
        protected virtual int Starid
        {
            get
            {
                if (this._Starid == -1)
                {
                    Int32.TryParse(Request.QueryString["starid"], out this._Starid);
                }
                return this._Starid;
            }
            set
            {
                _Starid = value;
            }
        }
        protected int _Starid = -1;

        #endregion
        #region 私有方法
        /// <summary>
        /// Shows 1 as yes and 0 as no; any other number gives an empty string.
        /// </summary>
        protected string ShowHot(int number)
        {
            string strV = string.Empty;
            if (number == 1)
            {
                strV = "是";
            }
            else if (number == 0)
            {
                strV = "否";
            }
            return strV;
        }
        protected PublicAcc pa = new PublicAcc();
        /// <summary>
        /// An empty string shows the not-modified text. Any other value is converted to a DateTime
        /// and shown as relative time through PublicAcc.DateDiff; for example, a value 90 seconds
        /// old shows as 1 minute ago.
        /// </summary>
        protected string changetodatetime(string datetimestr)
        {
            if (datetimestr != string.Empty)
            {
                return pa.DateDiff(Convert.ToDateTime(datetimestr));
            }
            else
            {
                return "未修改";
            }
        }
        #endregion
        /// <summary>
        /// Filled by the data layer through the ref argument during binding, and stays -1 until a
        /// bind happens.
        /// </summary>
        protected int _recordCount = -1;

        #region 分页相关
        /// <summary>
        /// 总记录数
        /// </summary>
        protected virtual int recordCount
        {
            get
            {
                return this._recordCount;
            }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 处理模块

            if (!IsPostBack)
            {
                #region 删除
                // A delete needs both a positive id and a token equal to this session's Token().
                // The current path is saved in the session before the delete runs.
                if (Starid > 0 && Request.QueryString["token"] == pa.Token())
                {
                    Session["accback2"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                    delStarInfo(Starid);
                }
                #endregion
                // Runs after the optional delete, so a successful delete binds the list twice:
                // once with no filter inside delStarInfo and again here with the default filter.
                BindForAllStar(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else if (Tb_SelectText.Text.Length > 0)
            {
                Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                Pager1.OnPageIndexChanged = BindForAllStar;
            }


            #endregion
        }
        #region 通用方法 删除

        /// <summary>
        /// 删除星球信息
        /// </summary>
        /// <param name="id"></param>
        protected void delStarInfo(int id)
        {
            RaltaRex.BaseClass.BLL.Star_Main star = new RaltaRex.BaseClass.BLL.Star_Main();
            // On success the list is rebound with no filter and no ordering; on failure a script
            // alert is placed in the literal instead.
            if (star.DeleteInfo(id))
            {
                BindForAllStar(Pager1.CurrentPageIndex, Pager1.PageSize, "", "", "");
            }
            else
            {
                this.ltlTip.Text = ScriptHelper.GetAlertAndBack("数据不存在！");
            }
        }
        #endregion
        #region 绑定数据
        public void BindForAllStar(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            RaltaRex.BaseClass.BLL.Star_Main bll = new RaltaRex.BaseClass.BLL.Star_Main();
            // Asks the data layer for page PageIndex at 20 rows per page, using the given where
            // and order text. The total row count comes back through _recordCount before it is
            // copied to the pager.
            DataTable dt = bll.GetPagingInfo(20, PageIndex, field, condetion, orderby, ref _recordCount);
            Pager1.RecordCount = _recordCount;
            this.rpt.DataSource = dt;
            this.rpt.DataBind();
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        public void BindForAllStar(int PageIndex, int PageSize)
        {
            // Default listing: leaves out rows whose Starcolumn is 1, orders by Starcolumn
            // ascending and shows 20 rows per page.
            RaltaRex.BaseClass.BLL.Star_Main bll = new RaltaRex.BaseClass.BLL.Star_Main();
            //下面开始构建数据源
            DataTable dt = bll.GetPagingInfo(20, PageIndex, "", "Starcolumn !=1", "Starcolumn asc", ref _recordCount);
            Pager1.RecordCount = _recordCount;
            this.rpt.DataSource = dt;
            this.rpt.DataBind();
        }
        #endregion
        #region 按类选查询
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // An empty search box falls back to the default list, so clearing the box and
            // searching again brings the full list back.
            if (Tb_SelectText.Text.Length > 0)
            {
                // Single quotes are doubled before the text is placed inside the quoted LIKE
                // pattern. For example, O'Neil becomes O''Neil and the condition reads StarTitle
                // like '%O''Neil%'.
                string StrParam = Tb_SelectText.Text.Replace("'", "''");
                BindForAllStar(Pager1.CurrentPageIndex, Pager1.PageSize, "", "StarTitle like '%" + StrParam + "%'", "");
            }
            else
            {
                BindForAllStar(Pager1.CurrentPageIndex, Pager1.PageSize);
            }

        }
        #endregion
    }
}
