/*
 * Lists the logged-in user's friends in a paged repeater. UserLoginManager runs on every request
 * and sets sessionNum. It sends the user to /Login/, keeping the current path in LastUrl, when the
 * login marker or stored token does not match. The first load binds the current page directly; on
 * postbacks the pager calls bindloglistandpage itself. UseTheInfoName and UseTheInfoPicUrl look up
 * a user's name and picture URL by number.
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
using RaltaRex.BaseClass.BLL;

namespace raltarex.Home
{
    public partial class MyFriend : System.Web.UI.Page
    {
        public int sessionNum = 0;
        /// <summary>
        /// Stays -1 until a paging query fills it, through ref, with the total row count.
        /// </summary>
        protected int _recordCount = -1;
        protected virtual int recordCount { get { return _recordCount; } }
        public PublicAcc pa = new PublicAcc();
        public AllUserInfos au;
        public void UserLoginManager()
        {
            if (Session["Login"] == "Congratulated")
            {
                sessionNum = Convert.ToInt32(Session["UserNumber"]);
                // The expected token is the lowercase 32-character MD5 hex of a fixed prefix plus
                // the session's user name and number. It must equal the Token stored for that user
                // name, or the user is sent back to log in.
                string token = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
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

        protected void Page_Load(object sender, EventArgs e)
        {
            UserLoginManager();//翻页时也要认出是谁
            if (!IsPostBack)
            {
                Page.Title = "我的好友-飞鹭游戏平台";
                bindloglistandpage(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else
            {
                    // On postback the pager, not Page_Load, triggers rebinding with the newly
                    // chosen page index.
                    Pager1.OnPageIndexChanged = new AspNetAjaxPager.Delegate.PageIndexChangedDelegate(bindloglistandpage);
            }
        }

        #region 数据绑定
        public void bindloglistandpage(int PageIndex, int PageSize)
        {
            Main_Friend friend = new Main_Friend();
            // sessionNum must already be set by UserLoginManager; if it were still 0, the filter
            // would read My_Number=0.
            DataTable dt = friend.GetPagingInfo(6, PageIndex, "", "My_Number=" + sessionNum, "", ref _recordCount);
            Pager1.RecordCount = _recordCount;
            RepeaterForFriendlist.DataSource = dt;
            RepeaterForFriendlist.DataBind();
        }
        #endregion

        #region 绑定名称
        public string UseTheInfoName(int number)
        {
            au = new AllUserInfos(number);
            return au.GetName();
        }
        #endregion

        #region 绑定头像
        public string UseTheInfoPicUrl(int number)
        {
            au = new AllUserInfos(number);
            return au.GetUserImgUrl();
        }
        #endregion
    }
}
