/*
 * Admin list of games bound to a Repeater with an AJAX pager. On first load, a positive "starid"
 * together with a "token" equal to pa.Token() deletes that game and records this page's path in
 * session "accback2" for the edit page's Cancel button. The page is then bound newest first. On
 * each postback the pager's page-change handler is set again: it reruns the name search when the
 * search box has text, and otherwise uses the default listing. The search builds a LIKE condition
 * with single quotes doubled.
 */
#region 引用命名空间

using System;
using System.Data;
using System.Web;

#endregion
namespace raltarex.AdminInfo.StarManager
{
    public class PassGamelist : System.Web.UI.Page
    {
        #region 页面控件
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox Tb_SelectText;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.Repeater rpt;
        protected AspNetAjaxPager.AjaxPager Pager1;
        protected System.Web.UI.WebControls.Literal ltlTip;
        #endregion
        #region 页面属性定义及变量
        /// <summary>
        /// -1 marks "not parsed yet". A missing or non-numeric "starid" ends up as 0, which never
        /// triggers a delete.
        /// </summary>
        protected int _Gameid = -1;
        protected raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();
        /// <summary>
        /// Filled by reference from GetPagingInfo and read by the markup through recordCount. It
        /// stays -1 until a bind runs.
        /// </summary>
        protected int _recordCount = -1;

        #endregion
        #region 调用控件事件
        protected void Page_Init(object sender, EventArgs e)
        {
            //判断用户权限
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
        /// <summary>
        /// 页面ID
        /// </summary>
        protected virtual int Gameid
        {
            get
            {
                if (_Gameid == -1)
                {
                    int.TryParse(Request.QueryString["starid"], out _Gameid);
                }
                return _Gameid;
            }
            set { _Gameid = value; }
        }
        /// <summary>
        /// 判断是否置顶
        /// </summary>
        protected string ShowHot(int number)
        {
            // Maps 1 to "是" and 0 to "否". Any other number gives an empty string.
            string hot = string.Empty;
            if (number == 1)
            {
                hot = "是";
            }
            else if (number == 0)
            {
                hot = "否";
            }
            return hot;
        }

        protected string changetodatetime(string datetimestr)
        {
            // An empty string shows "未修改". Other text is parsed by Convert.ToDateTime, which
            // throws on text it cannot read as a date.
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
        /// 用于传出数据的总数
        /// </summary>
        protected virtual int recordCount
        {
            get { return _recordCount; }
        }
        /// <summary>
        /// 页面载入事件部分
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A matching id without the matching token only lists and never deletes.
                if (Gameid > 0 && Request.QueryString["token"] == pa.Token())//如果传入ID为真
                {
                    Session["accback2"] = HttpContext.Current.Request.Url.AbsolutePath;
                    delGameInfo(Gameid);//方法：通过ID删除该游戏
                }

                // Runs after any delete as well, so the first-load listing is always the default
                // one, ordered by CreateTime DESC.
                BindForAllGame(Pager1.CurrentPageIndex, Pager1.PageSize);//方法：绑定所有的游戏
            }
            else if (Tb_SelectText.Text.Length > 0)
            {
                // The anonymous method ignores the pager's arguments. ImageButton1_Click then
                // reads Pager1.CurrentPageIndex, so paging keeps the search filter.
                Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                // Handlers are fields of a page object that is created anew for each request, so
                // this assignment must run on every postback.
                Pager1.OnPageIndexChanged = new AspNetAjaxPager.Delegate.PageIndexChangedDelegate(BindForAllGame);
            }
        }

        /// <summary>
        /// 通过ID删除方法
        /// </summary>
        protected void delGameInfo(int id)
        {
            RaltaRex.BaseClass.BLL.GameInfo game = new RaltaRex.BaseClass.BLL.GameInfo();
            // A false result writes an alert-and-back script into ltlTip instead of rebinding.
            if (game.DeleteInfo(id))//判断是否可以删除
            {
                BindForAllGame(Pager1.CurrentPageIndex, Pager1.PageSize, "", "", "");
            }
            else//如果没获取到内容
            {
                ltlTip.Text = RaltaRex.BaseClass.PublicCommon.ScriptHelper.GetAlertAndBack("数据不存在！");
            }
        }

        /// <summary>
        /// 通过数据绑定方法
        /// </summary>
        public void BindForAllGame(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            RaltaRex.BaseClass.BLL.GameInfo game = new RaltaRex.BaseClass.BLL.GameInfo();
            // GetPagingInfo takes the page size before the page index. _recordCount is passed by
            // ref so the pager learns the total.
            DataTable dt = game.GetPagingInfo(PageSize, PageIndex, field, condetion, orderby, ref _recordCount);//取出分页信息
            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;//将返回的DaTa表绑定到rpt控件
            rpt.DataBind();//调用数据绑定方法
        }
        public void BindForAllGame(int PageIndex, int PageSize)
        {
            RaltaRex.BaseClass.BLL.GameInfo game = new RaltaRex.BaseClass.BLL.GameInfo();
            // Default listing: no filter, newest CreateTime first.
            DataTable dt = game.GetPagingInfo(PageSize, PageIndex, "", "", "CreateTime DESC", ref _recordCount);//取出分页信息
            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;//将返回的DaTa表绑定到rpt控件
            rpt.DataBind();//调用数据绑定方法
        }

        #endregion

        #region 搜索

        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (Tb_SelectText.Text.Length > 0)
            {
                // Doubling each single quote keeps the text inside the SQL string literal. For
                // example, O'Hara becomes GameName like '%O''Hara%'. Any % or _ typed by the user
                // still acts as a LIKE wildcard.
                string tbselect = Tb_SelectText.Text.Replace("'", "''");
                BindForAllGame(Pager1.CurrentPageIndex, Pager1.PageSize, "", "GameName like '%" + tbselect + "%'", "");
            }
            else
            {
                // An empty search box falls back to the default newest-first listing.
                BindForAllGame(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
        }

        #endregion
    }
}
