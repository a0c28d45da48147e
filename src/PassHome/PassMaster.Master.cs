/*
 * Master page that checks login for the pages using it, counts messages addressed to the user, and
 * switches the header from the top navigation panel to the user info panel. On the first request
 * Page_Load calls IsLogins, then counts messages whose TooNumber is the session user, then calls
 * bandingUserInfoTop. The panels switch only when the stored token equals an MD5 rebuilt from a
 * fixed prefix and the session's name and number. On postbacks none of this runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.BLL;
/// <summary>
/// 效验用户是否登陆 显示，修改，隐藏，个人首页。
/// </summary>
namespace raltarex.PassHome
{
    public class PassMaster : System.Web.UI.MasterPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Panel Panel_UserInfo;
        protected Panel Panel_TopNav;
        protected ContentPlaceHolder ContentPlaceHolder1;

        //初始化一下user的BLL类
        User uobj = new User();
        //取用户ID
        public string UserName = string.Empty;
        //取用户信息
        public MUser info = new MUser();
        //取得用户表中的用户类型：
        private MUser uinfo;

        // 用户ID，初始化-1
        public int MyNumber = -1;
        //统计未读信件
        public int countMsg = 0;

        /// <summary>
        /// 取得用户的基本信息
        /// </summary>
        public void IsLogins()
        {
            // Sessions without the login flag are sent to /Login/.
            if (Session["Login"] != "Congratulated")
            {
                Response.Redirect("/Login/");
                return;
            }
            else
            {
                if (Session["UserName"] != null)
                {
                    raltarex.PassComment.IsLogin check = new raltarex.PassComment.IsLogin();

                    // uinfo is set through IsLogin only when IsIFLogin accepts the session's name
                    // and number; otherwise it keeps its previous value.
                    if (check.IsIFLogin(Session["UserName"].ToString(), Session["UserNumber"].ToString()))
                    {
                        //取得是哪种用户类型，param传递了用户数字帐号
                        uinfo = check.LoginInfo(Convert.ToInt32(Session["UserNumber"]));

                    }

                }
                else
                {
                    // Without a name in the session, the account is loaded by number alone.
                    if (Session["UserNumber"] != null)
                    {
                        //取得是哪种用户类型，param传递了用户数字帐号
                        uinfo = uobj.GetInfoByPK(Convert.ToInt32(Session["UserNumber"]));
                    }
                }
            }
        }


        public void bandingUserInfoTop()
        {
            if (Session["Login"] == "Congratulated")
            {
                MyNumber = Convert.ToInt32(Session["UserNumber"]);

                //取用户的TOKEN!
                //先构造一个相同的TOKEN，与用户表中的TOKEN比对一下就知道
                string tokentmp = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
                // Same token rule as the content pages: the lowercase 32-character MD5 hex of
                // prefix, name and number.
                tokentmp = FormsAuthentication.HashPasswordForStoringInConfigFile(tokentmp, "MD5").ToLower().Substring(0, 32);

                User usertmp = new User();

                // The user row is fetched twice: once for the comparison and again to fill info.
                if (usertmp.GetInfoByUserName(Session["UserName"].ToString()).Token == tokentmp)
                {
                    //把用户信息读出
                    info = usertmp.GetInfoByUserName(Session["UserName"].ToString());
                    //绑定
                    UserName = info.UserName;

                    // The header panels switch only on a matching token; otherwise they keep their
                    // markup settings.
                    this.Panel_TopNav.Visible = false;
                    this.Panel_UserInfo.Visible = true;
                }

            }

        }



        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                Msg msg = new Msg();
                // IsLogins runs before the count, so a visitor without the login flag is
                // redirected first.
                IsLogins();

                // countMsg is the size of the list returned for messages whose TooNumber equals
                // the session user number. A missing session number converts to 0.
                countMsg = msg.GetListInfo(1000, "TooNumber=" + Convert.ToInt32(Session["UserNumber"]), "").Count;
                bandingUserInfoTop();
            }
        }
    }
}
