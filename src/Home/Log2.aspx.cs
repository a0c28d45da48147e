/*
 * Lists the logged-in user's log entries page by page. UserLoginManager runs on every request
 * because it also sets sessionNum, which the paging query filters on. On the first request the
 * current page is bound directly. On postbacks bindloglistandpage is handed to the pager as its
 * page-change callback, so the pager drives later rebinding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RaltaRex.BaseClass.PublicCommon;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;

namespace raltarex.Home
{
    public partial class Log2 : System.Web.UI.Page
    {
        public int sessionNum;
        protected int recordCount { get { return _recordCount; } }
        /// <summary>
        /// -1 until a paging query fills it by reference.
        /// </summary>
        protected int _recordCount = -1;
        public raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();
        public raltarex.PassComment.AllUserInfos au;
        protected void Page_Load(object sender, EventArgs e)
        {
            // sessionNum must be set on postbacks too, or the pager callback would filter on 0.
            UserLoginManager();//翻页时也要认出是谁
            if (!IsPostBack)
            {
                Page.Title = "我的日志-乐玩游戏平台";
                bindloglistandpage(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else
            {
                Pager1.OnPageIndexChanged = bindloglistandpage;
            }
        }

        public void UserLoginManager()
        {
            if (Session["Login"] == "Congratulated")
            {
                // Set before the token comparison, so it already holds the number even when the
                // check then redirects.
                sessionNum = Convert.ToInt32(Session["UserNumber"]);
                string token;
                string userName = Session["UserName"].ToString();
                string userNumber = Session["UserNumber"].ToString();
                token = "TOKEN_SALT_PLACEHOLDER" + userName + userNumber;
                // Same token formula as the other pages: MD5 of a fixed prefix, user name and user
                // number, as 32 lowercase hex characters.
                token = FormsAuthentication.HashPasswordForStoringInConfigFile(token, "MD5").ToLower().Substring(0, 32);
                User users = new User();
                if (users.GetInfoByUserName(Session["UserName"].ToString()).Token != token)
                {
                    Session["LastUrl"] = HttpContext.Current.Request.Url.AbsolutePath;
                    Response.Redirect("/Login/");
                }
            }
            else
            {
                Session["LastUrl"] = HttpContext.Current.Request.Url.AbsolutePath;
                Response.Redirect("/Login/");
            }
        }


        public void bindloglistandpage(int PageIndex, int PageSize)
        {
            Log LogInfo = new Log();
            // The filter is built by concatenating the integer sessionNum. The total row count
            // comes back through _recordCount and is given to the pager for its page count.
            DataTable LogDT = LogInfo.GetPagingInfo(6, PageIndex, "", "MyNumber=" + sessionNum, "", ref _recordCount);
            Pager1.RecordCount = _recordCount;
            RepeaterLoglist.DataSource = LogDT;
            RepeaterLoglist.DataBind();
        }
    }
}
