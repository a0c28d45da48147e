/*
 * Admin page that lists every forum post in a paged repeater and supports a title search and a
 * token-gated delete. Page_Init sends sessions without the admin marker to /Admin/. On first load,
 * a positive starid plus a matching token deletes that post, and then the full list is bound. On
 * postbacks, Page_Load only sets the pager's page-change callback: it re-runs the search when the
 * search box has text, and otherwise calls the plain binder. Both binder overloads fill
 * _recordCount through GetPagingInfo and pass it to the pager before binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using RaltaRex.BaseClass.IDAL;

namespace raltarex.AdminInfo.StarManager
{
    public partial class BBSlistAll : System.Web.UI.Page
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Tb_SelectText;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::AspNetAjaxPager.AjaxPager Pager1;
        protected global::System.Web.UI.WebControls.Literal ltlTip;

        protected void Page_Init(object sender, EventArgs e)
        {
            // This runs at Init, so a session without the marker is redirected before Page_Load or
            // any delete logic runs.
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }

        #region 变量属性
        /// <summary>
        /// -1 means the query string has not been read yet.
        /// </summary>
        protected int _BBsid = -1;
        /// <summary>
        /// 接收星球ID
        /// </summary>
        protected virtual int BBsid
        {
            get
            {
                if (_BBsid == -1)
                {
                    // TryParse stores 0 when starid is missing or not numeric, so later reads
                    // return the cached 0, and 0 never passes the BBsid > 0 check in Page_Load.
                    int.TryParse(Request.QueryString["starid"], out _BBsid);
                }
                return _BBsid;
            }
            set { _BBsid = value; }
        }
        #endregion

        #region 展现HOT
        /// <summary>
        /// Maps 1 to a yes label and 0 to a no label; any other value yields an empty string.
        /// </summary>
        protected string ShowHot(int number)
        {
            string ss = string.Empty;
            if (number == 1)
            {
                ss = "是";

            }
            else if (number == 0)
            {
                ss = "否";
            }
            return ss;
        }
        #endregion

        protected raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();
        protected string changetodatetime(string datetimestr)
        {
            // An empty string yields a fixed not-modified label; any other text goes through
            // Convert.ToDateTime and is then formatted by PublicAcc.DateDiff.
            if (datetimestr != string.Empty)
            {
                return pa.DateDiff(Convert.ToDateTime(datetimestr));
            }
            else
            {
                return "未修改";
            }
        }

        /// <summary>
        /// Stays -1 until a binder passes it by ref to GetPagingInfo.
        /// </summary>
        protected int _recordCount = -1;
        /// <summary>
        /// 获取分页总数
        /// </summary>
        protected virtual int recordCount
        {
            get
            {
                return _recordCount;
            }
        }


        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Both a positive starid and a token equal to pa.Token() are needed before
                // anything is deleted.
                if (BBsid > 0 && Request.QueryString["token"] == pa.Token())
                {
                    // Stores this page's path in the session under accback2 before the delete
                    // runs.
                    Session["accback2"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                    // On success delBBsInfo already binds the list with no ordering; the bind on
                    // the next line then replaces it with the CreateTime-ascending list.
                    delBBsInfo(BBsid);//删除
                }

                BindForAllBBs(this.Pager1.CurrentPageIndex, this.Pager1.PageSize);//绑定全部主题贴
            }
            else if (this.Tb_SelectText.Text.Length > 0)
            {
                // With search text present, page changes call ImageButton1_Click, which rebuilds
                // the same LIKE filter from the textbox, so paging stays inside the search
                // results.
                this.Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                // Without search text, page changes go straight to the two-argument binder, which
                // orders by CreateTime ascending.
                this.Pager1.OnPageIndexChanged =
                    new AspNetAjaxPager.Delegate.PageIndexChangedDelegate(BindForAllBBs);
            }
        }


        #region 删除
        /// <summary>
        /// 删除主贴
        /// </summary>
        /// <param name="id"></param>
        protected void delBBsInfo(int id)
        {
            Star_BBS starbbs = new Star_BBS();
            // A false result from DeleteInfo is reported as the post not existing, through an
            // alert-and-back script placed in ltlTip.
            if (starbbs.DeleteInfo(id))
            {
                // This bind passes an empty order string, unlike the two-argument overload.
                BindForAllBBs(this.Pager1.CurrentPageIndex, this.Pager1.PageSize, "", "", "");//绑定全部主题贴
            }
            else
            {
                this.ltlTip.Text = ScriptHelper.GetAlertAndBack("数据不存在！");
            }
        }
        #endregion


        #region 绑定信息
        /// <summary>
        /// 绑定信息
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="field"></param>
        /// <param name="condetion"></param>
        /// <param name="orderby"></param>
        public void BindForAllBBs(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            Star_BBS starbbs = new Star_BBS();

            // GetPagingInfo sets _recordCount to the total number of matching rows, and the pager
            // uses that total to work out its page count.
            DataTable ndt = starbbs.GetPagingInfo(PageSize, PageIndex, field, condetion, orderby, ref this._recordCount);
            this.Pager1.RecordCount = this._recordCount;
            this.rpt.DataSource = ndt;
            this.rpt.DataBind();
        }
        #endregion

        #region 绑定信息
        /// <summary>
        /// 绑定信息
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        public void BindForAllBBs(int PageIndex, int PageSize)
        {
            Star_BBS starbbs = new Star_BBS();
            // The unfiltered list is always ordered by CreateTime ascending.
            DataTable ndt = starbbs.GetPagingInfo(PageSize, PageIndex, "", "", "CreateTime asc", ref this._recordCount);
            this.Pager1.RecordCount = this._recordCount;
            this.rpt.DataSource = ndt;
            this.rpt.DataBind();
        }
        #endregion

        /// <summary>
        /// 按标题查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (this.Tb_SelectText.Text.Length > 0)
            {
                // Doubling single quotes keeps a quote in the search text from ending the SQL
                // string literal, e.g. O'Neil becomes BBsTitle like '%O''Neil%'.
                string condition = this.Tb_SelectText.Text.Replace("'", "''");
                BindForAllBBs(this.Pager1.CurrentPageIndex, this.Pager1.PageSize, "", "BBsTitle like '%" + condition + "%'", "");//绑定全部主题贴
            }
            else
            {
                // An empty search box falls back to the unfiltered list.
                BindForAllBBs(this.Pager1.CurrentPageIndex, this.Pager1.PageSize);//绑定全部主题贴
            }
        }
    }
}
