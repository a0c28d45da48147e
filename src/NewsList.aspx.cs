/*
 * Lists news items for one column chosen by the "list" query value. Columns 1 to 5 each set a
 * display name and bind the repeater with a NewsColumn filter. 0, which is also what a missing or
 * non-numeric value parses to, shows a "data not found" alert. Any other number binds nothing. The
 * page title is taken from pa.GetListType for whatever Listid holds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AspNetAjaxPager.Delegate;
using AspNetAjaxPager;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex
{
    public partial class NewsList : System.Web.UI.Page
    {
        protected raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();
        protected int _Listid = -1;
        /// <summary>
        /// Total rows from the last paging query; -1 before any query has run.
        /// </summary>
        protected int recordCount { get{ return _recordCount; } }
        protected int _recordCount = -1;
        /// <summary>
        /// Parsed from the query string once. TryParse stores 0 on failure, and that 0 is cached,
        /// so a bad value reads as column 0.
        /// </summary>
        protected int Listid
        {
            get
            {
                if (_Listid == -1)
                {
                    int.TryParse(Request.QueryString["list"], out _Listid);
                }
                return _Listid;
            }
            set
            {
                _Listid = value;
            }
        }

        protected string listName = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                switch (Listid)
                {
                    case 1:
                        listName = "新闻";
                        // The column number is compared as a quoted string in the filter, e.g.
                        // Listid 3 gives NewsColumn='3'.
                        BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize, "", "NewsColumn='" + Listid + "'", "");
                        break;
                    case 2:
                        listName = "游戏";
                        BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize, "", "NewsColumn='" + Listid + "'", "");
                        break;
                    case 3:
                        listName = "资讯";
                        BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize, "", "NewsColumn='" + Listid + "'", "");
                        break;
                    case 4:
                        listName = "活动";
                        BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize, "", "NewsColumn='" + Listid + "'", "");
                        break;
                    case 5:
                        listName = "官方";
                        BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize, "", "NewsColumn='" + Listid + "'", "");
                        break;
                    case 0:
                        ltlTip.Text = ScriptHelper.GetAlertAndBack("数据不存在！");
                        break;
                }
                Page.Title = "乐玩平台-" + pa.GetListType(Listid);
            }
        }



        public void BindForAllNews(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            News AllNewsInfos = new News();
            // field, condetion and orderby are passed straight through. The total count comes back
            // through _recordCount and sets the pager's record count.
            DataTable dt = AllNewsInfos.GetPagingInfo(1000, PageIndex, field, condetion, orderby, ref _recordCount);
            Pager1.RecordCount = _recordCount;
            RepeaterForNewsList.DataSource = dt;
            RepeaterForNewsList.DataBind();
        }

        /// <summary>
        /// Same binding with empty field, condition and order arguments, so all news is listed with
        /// no column filter.
        /// </summary>
        public void BindForAllNews(int PageIndex, int PageSize)
        {
            News AllNewsInfos = new News();
            DataTable dt = AllNewsInfos.GetPagingInfo(1000, PageIndex, "", "", "", ref _recordCount);
            Pager1.RecordCount = _recordCount;
            RepeaterForNewsList.DataSource = dt;
            RepeaterForNewsList.DataBind();
        }
        
    }
}
