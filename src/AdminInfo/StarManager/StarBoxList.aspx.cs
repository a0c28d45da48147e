/*
 * Lists star box records in a repeater paged by an AjaxPager, with delete and search-by-number.
 * Page_Init sends any session without the admin sign-in marker back to /Admin/. On the first
 * request, a positive starid plus a token equal to pa.Token() deletes that record before the list
 * is bound. On postbacks, Page_Load picks what a page change rebinds: the search again if the
 * search box has text, or else the full list. Both BindForAllBox overloads write the total into
 * _recordCount through GetPagingInfo's ref parameter and pass it to the pager.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using raltarex.PassComment;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using AspNetAjaxPager.Delegate;


namespace raltarex.AdminInfo.StarManager
{
   public class StarBoxList : System.Web.UI.Page
   {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox Tb_SelectText;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.Repeater rpt;
        protected AspNetAjaxPager.AjaxPager Pager1;
        protected System.Web.UI.WebControls.Literal ltlTip;

        protected void Page_Init(object sender, EventArgs e)
        {
            // "enter" is set to this value only by the admin sign-in page after a successful
            // login.
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }

        /// <summary>
        /// -1 means the query string has not been read yet. TryParse stores 0 for a missing or bad
        /// starid, so that value is cached and never parsed again; only values above 0 count as a
        /// delete request.
        /// </summary>
        protected int _Boxid = -1;
        protected virtual int Boxid
        {
            get
            {
                if (_Boxid == -1)
                {
                    int.TryParse(Request.QueryString["starid"], out _Boxid);
                }
                return _Boxid;
            }
            set { _Boxid = value; }
        }

        /// <summary>
        /// Maps 1 to "yes" and 0 to "no"; any other number gives an empty string.
        /// </summary>
        protected string ShowHot(int number)
        {
            string huo = string.Empty;
            if (number == 1)
            {
                huo = "是";
            }
            else if (number == 0)
            {
                huo = "否";
            }
            return huo;
        }

        #region----转换日期--------------
        protected PublicAcc pa = new PublicAcc();
        /// <summary>
        /// An empty string gives the "not modified" text. Other text goes through
        /// Convert.ToDateTime, which returns DateTime.MinValue for null and throws FormatException
        /// for text it cannot parse, before pa.DateDiff formats it.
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
        /// Stays -1 until a bind has run GetPagingInfo.
        /// </summary>
        protected int _recordCount = -1;
        protected virtual int recordCount
        {
            get { return _recordCount; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Deletion happens only on a first request and only with a matching token. A
                // successful delete binds the list, and the next line then binds it a second time.
                if (Boxid > 0 && Request.QueryString["token"] == pa.Token())//如果存在id则删除当前id对应成员              
                {
                    delBoxInfo(Boxid);
                }
                BindForAllBox(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else if (Tb_SelectText.Text.Length > 0)
            {
                // The anonymous delegate drops the pager's page arguments; ImageButton1_Click
                // reads Pager1.CurrentPageIndex itself and so keeps the number filter.
                Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                // The method group resolves to the two-int overload, the one that matches
                // PageIndexChangedDelegate.
                Pager1.OnPageIndexChanged = new PageIndexChangedDelegate(BindForAllBox);
            }

        }

        /// <summary>
        /// 删除成员
        /// </summary>
        protected void delBoxInfo(int id)
        {
            Star_Box starBox = new Star_Box();
            // When nothing is deleted, the alert-and-back script goes into ltlTip, and Page_Load
            // still binds the list afterwards.
            if (starBox.DeleteInfo(id))
            {
                BindForAllBox(Pager1.CurrentPageIndex, Pager1.PageSize, "", "", "");
            }
            else
            {
                ltlTip.Text = ScriptHelper.GetAlertAndBack("数据不存在！");
            }
        }

        /// <summary>
        /// 显示所有成员
        /// </summary>
        public void BindForAllBox(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            Star_Box starBox = new Star_Box();
            // GetPagingInfo takes the page size before the page index, the reverse of this
            // method's own parameter order. Empty field, condition and order strings give the
            // unfiltered list.
            DataTable dt = starBox.GetPagingInfo(PageSize, PageIndex, field, condetion, orderby, ref _recordCount);

            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;
            rpt.DataBind();

        }

        /// <summary>
        /// 显示所有成员
        /// </summary>
        public void BindForAllBox(int PageIndex, int PageSize)
        {
            Star_Box starBox = new Star_Box();
            DataTable dt = starBox.GetPagingInfo(PageSize, PageIndex, "", "", "", ref _recordCount);

            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;
            rpt.DataBind();

        }

        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (Tb_SelectText.Text.Length > 0)
            {
                string sch = Tb_SelectText.Text;
                int number;
                // Only the parsed integer is put into the condition, so input "1024" becomes
                // "MyNumber=1024". Text that is not a number gives "1=0", which no row meets, so
                // an empty list is shown.
                if (int.TryParse(sch, out number))
                {
                    BindForAllBox(Pager1.CurrentPageIndex, Pager1.PageSize, "", "MyNumber=" + number, "");
                }
                else
                {
                    BindForAllBox(Pager1.CurrentPageIndex, Pager1.PageSize, "", "1=0", "");
                }
            }
            else
            {
                BindForAllBox(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
        }
   }
}
