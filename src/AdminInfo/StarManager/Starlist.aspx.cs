/*
 * Admin page that lists stars in a paged repeater, deletes one when the query string carries a
 * positive starid and a token equal to pa.Token(), and filters by title on search. Page_Init
 * checks the session before anything else runs. Every listing goes through a BindForAllStar
 * overload, which hands the total from GetPagingInfo to Pager1. On postbacks Page_Load chooses
 * which binding the pager's page-change callback reruns, so paging keeps the title filter while
 * the text box is non-empty.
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
using RaltaRex.BaseClass.PublicCommon;
using raltarex.PassComment;

namespace raltarex.AdminInfo.StarManager
{
    public class Starlist : System.Web.UI.Page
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
            // Runs before Page_Load, so a request whose session "enter" entry does not compare
            // equal to "Congratulated" is sent to /Admin/ before any delete or binding happens.
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
        /// <summary>
        /// -1 means not yet read. int.TryParse writes 0 for a missing or non-numeric starid, so the
        /// query string is parsed at most once per page instance, and such values never pass the
        /// Starid &gt; 0 check.
        /// </summary>
        protected int _Starid = -1;
        protected virtual int Starid
        {
            get
            {
                if (_Starid == -1)
                {
                    int.TryParse(Request.QueryString["starid"], out _Starid);
                }
                return _Starid;
            }
            set { _Starid = value; }
        }
        protected PublicAcc pa = new PublicAcc();
        /// <summary>
        /// Filled by GetPagingInfo through ref in both BindForAllStar overloads. It stays -1 until
        /// a binding runs, and recordCount exposes it.
        /// </summary>
        protected int _recordCount = -1;


        /// <summary>
        /// Maps 1 to "是" and 0 to "否"; any other number yields an empty string.
        /// </summary>
        protected string ShowHot(int number)
        {
            string strflag = string.Empty;
            if (number == 1)
                strflag = "是";

            else if (number == 0)
                strflag = "否";

            return strflag;
        }

        /// <summary>
        /// An empty string short-circuits to "未修改". Other text is parsed with Convert.ToDateTime
        /// and formatted by pa.DateDiff, so unparsable text throws a FormatException.
        /// </summary>
        protected string changetodatetime(string datetimestr)
        {
            if (datetimestr!=string.Empty)
            {
                return pa.DateDiff(Convert.ToDateTime(datetimestr));
            }
            else
            {
                return "未修改";
            }
        }
        protected virtual int recordCount
        {
            get { return _recordCount; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Delete runs only on the first request, and only when both conditions hold. For
                // example, starid=5 with a matching token deletes star 5, while a wrong token just
                // shows the list.
                if (Starid > 0 && Request.QueryString["token"] == pa.Token())
                {
                    //保存回调地址
                    Session["accback2"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                    // On success delStarInfo binds with no ordering. The BindForAllStar call below
                    // binds again, so the repeater ends up ordered by Starorder ascending.
                    delStarInfo(Starid);

                }

                BindForAllStar(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else if (this.Tb_SelectText.Text.Length > 0)
            {
                // Search text survives the postback in the text box, so page changes rerun the
                // click handler and keep the title filter. The handler never reads the null sender
                // and args it receives here.
                this.Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                // With no search text, page changes go straight to the unfiltered two-argument
                // overload.
                this.Pager1.OnPageIndexChanged = new AspNetAjaxPager.Delegate.PageIndexChangedDelegate(BindForAllStar);
            }
        }
        /// <summary>
        /// 删除星球
        /// </summary>
        /// <param name="id"></param>
        protected void delStarInfo(int id)
        {
            RaltaRex.BaseClass.BLL.Star_Main star = new RaltaRex.BaseClass.BLL.Star_Main();
            if (star.DeleteInfo(id))
            {
                BindForAllStar(Pager1.CurrentPageIndex, Pager1.PageSize, "", "", "");
            }
            else
            {
                // On failure the alert script from ScriptHelper is written into ltlTip instead of
                // rebinding.
                ltlTip.Text = ScriptHelper.GetAlertAndBack("数据不存在！");
            }
        }
        /// <summary>
        /// 分页显示星球
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="field"></param>
        /// <param name="condetion"></param>
        /// <param name="orderby"></param>
        public void BindForAllStar(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            RaltaRex.BaseClass.BLL.Star_Main star = new RaltaRex.BaseClass.BLL.Star_Main();
            // PageSize comes before PageIndex in this call. _recordCount is passed by ref so the
            // total comes back for Pager1.
            DataTable dt = star.GetPagingInfo(PageSize, PageIndex, field, condetion, orderby, ref _recordCount);

            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;
            rpt.DataBind();
        }
        /// <summary>
        /// 分页显示星球
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        public void BindForAllStar(int PageIndex,int PageSize)
        {
            RaltaRex.BaseClass.BLL.Star_Main star = new RaltaRex.BaseClass.BLL.Star_Main();
            // Works like the five-argument overload with no field list or condition and a fixed
            // Starorder ascending order. Its two-int signature is also what lets it serve as the
            // pager's PageIndexChangedDelegate.
            DataTable dt = star.GetPagingInfo(PageSize, PageIndex,"","","Starorder asc", ref _recordCount);
            
            Pager1.RecordCount = _recordCount;
            rpt.DataSource=dt;
            rpt.DataBind();
        }
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {

            if (Tb_SelectText.Text.Length > 0)
            {
                string txt_Select = Tb_SelectText.Text;
                // Single quotes are doubled before the text goes into the LIKE condition, so
                // O'Neil becomes StarTitle like '%O''Neil%'. The current pager index is kept, not
                // reset to the first page.
                this.BindForAllStar(this.Pager1.CurrentPageIndex, this.Pager1.PageSize, "", "StarTitle like '%" + txt_Select.Replace("'", "''") + "%'", "");
            }
            else
            {

                // Empty search text falls back to the unfiltered Starorder listing.
                this.BindForAllStar(this.Pager1.CurrentPageIndex, this.Pager1.PageSize);
            }
        }
    }

}
