/*
 * Builds the user center page: on the first request it checks the login session and stored token,
 * then fills four repeaters. UserLoginManager must run first, because its Response.Redirect ends
 * the request before any binding when the session marker is absent or the token differs. It also
 * sets sessionNum and au. Three repeaters show event lists chosen by EveType, and the fourth shows
 * games from GameInfo.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.IDAL;
using System.Collections.Generic;
using raltarex.PassComment;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.Home
{
    public class Default : System.Web.UI.Page
    {
        protected Homeleft Homeleft1;
       
        protected System.Web.UI.WebControls.Repeater RepeaterForMyGame;
        protected System.Web.UI.WebControls.Repeater RepeaterForAllSJ;
        protected System.Web.UI.WebControls.Repeater RepeaterGame;
        protected System.Web.UI.WebControls.Repeater RepeaterForMe;
        public PublicAcc pa = new PublicAcc();
        public IsLogin il = new IsLogin();
        public int sessionNum;
        public AllUserInfos au;
        protected int _recordCount = -1;
        protected virtual int recordCount
        {
            get { return _recordCount; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.Page.Title = "我的用户中心-中游游戏平台";
                UserLoginManager();
                BindingMyGames();
                BindinSJ();
                BindinForGame();
                BindinForMe();
            }
        }
        public void UserLoginManager()
        {      
            if (Session["Login"] == "Congratulated")
            {
                 sessionNum = Convert.ToInt32(Session["UserNumber"]);
                
                 au = new AllUserInfos(sessionNum);
                //自动登陆
                string remPasswordString = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
                // The hash input is a constant prefix plus the session user name and number.
                // HashPasswordForStoringInConfigFile returns 32 hex characters for MD5, which are
                // lowercased here, so Substring(0, 32) keeps the whole string.
                remPasswordString = FormsAuthentication.HashPasswordForStoringInConfigFile(remPasswordString, "MD5").ToLower();
                remPasswordString = remPasswordString.Substring(0, 32);

                RaltaRex.BaseClass.BLL.User account = new RaltaRex.BaseClass.BLL.User();
                // The stored Token for the session user name must equal that hash. Any mismatch
                // saves the current path as LastUrl and sends the user to /Login/.
                if (account.GetInfoByUserName(Session["UserName"].ToString()).Token != remPasswordString)//cookie保存的密码不对则重新登陆
                {
                    Session["LastUrl"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                    Response.Redirect("/Login/");
                }
            }
            else
            {
                // Without the login marker the current path is also saved as LastUrl, so the login
                // page can return here.
                Session["LastUrl"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                Response.Redirect("/Login/");
            }
        }
        public void BindinSJ()
        {
            RaltaRex.BaseClass.BLL.Even even = new RaltaRex.BaseClass.BLL.Even();
            // The three event lists differ only in the third argument, an EveType condition: 1 or
            // 2 here, 4 in BindinForGame and 1 in BindinForMe. Each passes 6 first and empty
            // second and fourth arguments.
            DataTable dt = even.GetListInfo(6, "", "EveType=1 or EveType=2", "");
            RepeaterForAllSJ.DataSource = dt;
            RepeaterForAllSJ.DataBind();
        }
        public void BindinForGame()
        {
            RaltaRex.BaseClass.BLL.Even even = new RaltaRex.BaseClass.BLL.Even();
            DataTable dt = even.GetListInfo(6, "", "EveType=4", "");
            RepeaterGame.DataSource = dt;
            RepeaterGame.DataBind();
        }
        public void BindinForMe()
        {
            RaltaRex.BaseClass.BLL.Even even = new RaltaRex.BaseClass.BLL.Even();
            DataTable dt = even.GetListInfo(6, "", "EveType=1", "");
            RepeaterForMe.DataSource = dt;
            RepeaterForMe.DataBind();


        }
        /// <summary>
        /// 绑定我的游戏
        /// </summary>
        public void BindingMyGames()
        {
            // Binds only when a user number is in the session. The game query itself passes 10 and
            // two empty strings, with no user condition.
            if (Session["UserNumber"] != null)
            {
                RaltaRex.BaseClass.BLL.GameInfo game = new RaltaRex.BaseClass.BLL.GameInfo();

                List<MGameInfo> games = game.GetListInfo(10, "", "");//获取

                RepeaterForMyGame.DataSource = games;
                RepeaterForMyGame.DataBind();

            }
        }
    }
}
