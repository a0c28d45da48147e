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
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }

        protected int _Newsid = -1;
        protected virtual int Newsid
        {
            get
            {
                if (_Newsid == -1)
                {
                    int.TryParse(Request.QueryString["starid"], out _Newsid);
                }
                return _Newsid;
            }
            set { _Newsid = value; }
        }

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

        protected int _recordCount = -1;
        protected virtual int recordCount
        {
            get { return _recordCount; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Newsid > 0 && Request.QueryString["token"] == pa.Token())//如果存在$NewsId则删除当前id对应新闻              
                {
                    delNewsInfo(Newsid);
                }
                BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else if (Tb_SelectText.Text.Length > 0)
            {
                Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                Pager1.OnPageIndexChanged = new PageIndexChangedDelegate(BindForAllNews);
            }

        }

        /// <summary>
        /// 删除文章
        /// </summary>
        protected void delNewsInfo(int id)
        {
            Star_Box star = new Star_Box();
            if (star.DeleteInfo(id))
            {
                BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize, "", "", "");
            }
            else
            {
                ltlTip.Text = ScriptHelper.GetAlertAndBack("数据不存在！");
            }
        }

        /// <summary>
        /// 显示所有文章
        /// </summary>
        public void BindForAllNews(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            Star_Box star = new Star_Box();
            DataTable dt = star.GetPagingInfo(PageSize, PageIndex, field, condetion, orderby, ref _recordCount);

            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;
            rpt.DataBind();

        }

        /// <summary>
        /// 显示所有文章
        /// </summary>
        public void BindForAllNews(int PageIndex, int PageSize)
        {
            Star_Box star = new Star_Box();
            DataTable dt = star.GetPagingInfo(PageSize, PageIndex, "", "", "", ref _recordCount);

            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;
            rpt.DataBind();

        }

        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Star_Box star = new Star_Box();
            if (Tb_SelectText.Text.Length > 0)
            {
                string sch = Tb_SelectText.Text.ToString();
                int number;
                if (int.TryParse(sch, out number))
                {
                    BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize, "", "MyNumber=" + number, "");
                }
                else
                {
                    BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize, "", "1=0", "");
                }
            }
            else
            {
                BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
        }
   }
}
