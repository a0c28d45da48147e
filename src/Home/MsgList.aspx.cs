/*
 * Shows the signed-in user's messages one page at a time, optionally narrowed to a single message
 * type taken from the query string. On the first request it checks the session login and a
 * per-user token, sending the user to the login page with the current path saved if either check
 * fails, then binds the pager's current page. On postbacks the binding method becomes the pager's
 * page-change handler. Each bind stores the query's total row count in a shared field that the
 * pager reads.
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
using AspNetAjaxPager;

namespace raltarex.Home
{
    public partial class MsgList : System.Web.UI.Page
    {
        /// <summary>
        /// Stays -1 until bindMsglistandpage has run, because only the paging call's out argument
        /// sets the backing field.
        /// </summary>
        protected virtual int recordCount { get { return _recordCount; } }
        protected virtual int MsgType
        {
            get
            {
                // -1 marks the value as not read yet. A missing or non-numeric Type makes TryParse
                // store 0, so the query string is parsed at most once and 0 then selects every
                // type.
                if (_MsgType== -1)
                {
                    Int32.TryParse(Request.QueryString["Type"], out _MsgType);
                }
                return _MsgType;
            }
            set { _MsgType = value; }
        }
        public PassComment.PublicAcc pa = new PassComment.PublicAcc();
        protected int _recordCount = -1;
        protected int _MsgType = -1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.Page.Title = "我的消息-星河游戏平台";
                UserLoginManager();
                bindMsglistandpage(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else
            {
                // Postbacks skip the initial bind; the pager calls this method with the new index
                // and size when the page changes.
                Pager1.OnPageIndexChanged = bindMsglistandpage;
            }
        }

        public int sessionNum;


        /// <summary>
        /// 判断用户是否登陆
        /// </summary>
        public void UserLoginManager()
        {
            if (Session["Login"] == "Congratulated")
            {
                sessionNum = Convert.ToInt32(Session["UserNumber"]);
                string token = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
                // The expected token is the lowercased MD5 hex of a fixed prefix, the user name
                // and the user number. It must match the Token stored for that user name, or the
                // user is redirected as if not logged in.
                token = FormsAuthentication.HashPasswordForStoringInConfigFile(token, "MD5").ToLower().Substring(0, 32);
                RaltaRex.BaseClass.BLL.User bll = new User();
                if(bll.GetInfoByUserName(Session["UserName"].ToString()).Token != token)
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

        protected AspNetAjaxPager.AjaxPager Pager1;
        public raltarex.PassComment.AllUserInfos au;
        /// <summary>
        /// 绑定数据列表和页码
        /// </summary>
        public void bindMsglistandpage(int PageIndex, int PageSize)
        {
            int userNumber = Convert.ToInt32(Session["UserNumber"]);

            // Type=2 filters on TooNumber=<user> and MsgType=2, while zero or a negative value
            // takes the branch below and lists all of the user's messages.
            if (MsgType > 0)
            {

                RaltaRex.BaseClass.BLL.Msg msg = new RaltaRex.BaseClass.BLL.Msg();
                DataTable dt = msg.GetPagingInfo(PageSize, PageIndex, "", "TooNumber=" + userNumber + " and MsgType=" + MsgType, "", out _recordCount);
                // The pager total is _recordCount, the count of the paging query with the same filter.
                Pager1.RecordCount = _recordCount;
                RepeaterMsglist.DataSource = dt;
                RepeaterMsglist.DataBind();
            }
            else
            {
                RaltaRex.BaseClass.BLL.Msg msg = new RaltaRex.BaseClass.BLL.Msg();
                DataTable dt = msg.GetPagingInfo(PageSize, PageIndex, "", "TooNumber=" + userNumber, "", out _recordCount);
                Pager1.RecordCount = _recordCount;
                RepeaterMsglist.DataSource = dt;
                RepeaterMsglist.DataBind();
            }
        }
        protected System.Web.UI.WebControls.Repeater RepeaterMsglist;
        protected Homeleft Homeleft1;
    }
}
