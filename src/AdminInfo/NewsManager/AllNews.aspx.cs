/*
 * Lists news items in a paged repeater for a logged-in admin and filters them by title from a
 * search box. A GET whose query string has a positive newsid and the matching token also deletes
 * that item. Both BindForAllNews overloads fetch one page from the News BLL, store the total in
 * _recordCount and pass it to Pager1. On postbacks, Page_Load chooses the pager's page-change
 * handler: paging repeats the title search while the box has text and shows the unfiltered list
 * otherwise.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using raltarex.PassComment;

using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.PublicCommon;

using AspNetAjaxPager.Delegate;

namespace raltarex.AdminInfo.NewsManager
{
    public partial class AllNews : System.Web.UI.Page
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            // This runs in Page_Init, before Page_Load. A request without the marker in
            // Session["enter"] is therefore redirected to /Admin/ before any delete or data
            // binding happens.
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
        protected int _Newsid = -1;
        protected PublicAcc pa = new PublicAcc();
        protected int _recordCount = -1;


        protected virtual int Newsid
        {
            get
            {
                // A failed parse stores 0, not -1. A missing or non-numeric newsid is parsed once
                // and then reads as 0, which Page_Load treats as "no delete".
                if (_Newsid == -1) //如果没定义的话
                {
                    Int32.TryParse(Request.QueryString["newsid"], out _Newsid);
                }

                return _Newsid;
            }

            set { _Newsid = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // This only runs on the first GET. It needs both a positive id and a token equal
                // to pa.Token(). On success, delNewsInfo binds the list itself, and the line below
                // binds it again.
                if (Newsid > 0 && Request.QueryString["token"] == pa.Token())
                {
                    delNewsInfo(Newsid);
                }


                BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else if (Tb_SelectText.Text.Length > 0)
            {
                // The handler is assigned on every postback, before the pager raises its
                // page-change event. ImageButton1_Click ignores its arguments, so passing nulls is
                // enough.
                Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                Pager1.OnPageIndexChanged = new PageIndexChangedDelegate(BindForAllNews);
            }
        }

        protected virtual int recordCount
        {
            get { return _recordCount; }
        }


        protected void delNewsInfo(int id)
        {

            News news = new News();

            if (news.DeleteInfo(id))
            {
                BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize, "", "", "");

            }
            else
            {
                ltlTip.Text = ScriptHelper.GetAlertAndBack("数据不存在！");
            }
        }






        public void BindForAllNews(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            //绑定遍历的数据
            News NewsBll = new News();
            // The BLL takes PageSize before PageIndex, the reverse of this method's parameters.
            // _recordCount is passed by ref, so the total it returns reaches both Pager1 and
            // recordCount.
            System.Data.DataTable dt = NewsBll.GetPagingInfo(PageSize, PageIndex, field, condetion, orderby, ref _recordCount);

            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;
            rpt.DataBind();

        }

        public void BindForAllNews(int PageIndex, int PageSize)
        {
            //绑定遍历的数据
            News NewsBll = new News();
            System.Data.DataTable dt = NewsBll.GetPagingInfo(PageSize, PageIndex, "", "", "", ref _recordCount);

            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;
            rpt.DataBind();
        }


        protected string ShowHot(int number)
        {
            string Shownumber = string.Empty;
            if (number == 1)
            {
                Shownumber = "是";
            }
            else if (number == 0)
            {
                Shownumber = "否";
            }
            return Shownumber;
        }




        /// <summary>
        /// 转换格式化时间
        /// </summary>
        /// <param name="datetimestr">时间</param>
        /// <returns></returns>
        protected string changetodatetime(string datetimestr)
        {
            // Only the empty string gets the placeholder. Any other text goes through
            // Convert.ToDateTime, which throws FormatException for text it cannot parse.
            if (datetimestr != string.Empty)
            {
                return pa.DateDiff(Convert.ToDateTime(datetimestr));
            }
            else
            {
                return "未修改";
            }
        }







        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (Tb_SelectText.Text.Length > 0)
            {
                // Doubling single quotes keeps text such as it's (sent as it''s) from ending the
                // quoted literal in the LIKE condition. An empty box falls through to the
                // unfiltered bind.
                string name = Tb_SelectText.Text.Replace("'", "''");

                BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize, "", "NewsTitle like '%" + name + "%'", "");



            }
            else
            {
                BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
        }



    }

}
