/*
 * The master page for the game section, whose top bar works like the Dev master. On its first
 * request, a session with the "Login" marker gets a count of messages addressed to its user
 * number. A fixed prefix, the user name and the user number are hashed with MD5, and only when
 * this equals the user's stored Token is the record loaded and the user info panel shown in place
 * of the navigation panel. Unlike the Dev master, it never sets the MyNumber field, which stays
 * -1; the Mynumber property reads the session directly instead.
 */
using System;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;

namespace raltarex.Game
{
   public class Game : System.Web.UI.MasterPage
   {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.ContentPlaceHolder head;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Panel Panel_UserInfo;
        protected System.Web.UI.WebControls.Panel Panel_TopNav;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;

        /// <summary>
        /// -1 means the id query value has not been read yet. A missing or bad id is cached as 0 by
        /// TryParse and not parsed again.
        /// </summary>
        protected int _id = -1;
        protected virtual int id
        {
            get 
            {
                if (_id == -1)
                {                   
                    int.TryParse(Request.QueryString["id"], out _id);
                }
                return _id; 
            }
            set { _id = value; }
        }

        protected int _Mynumber=-1;
        protected virtual int Mynumber
        {
            get 
            {
                // Every read takes the value from session again and overwrites _Mynumber, so a
                // value given to the setter is lost on the next read. With no UserNumber in
                // session, Convert.ToInt32(null) gives 0.
                return _Mynumber=Convert.ToInt32(Session["UserNumber"]); 
            }
            set { _Mynumber = value; }
        }
        public string UserName=string.Empty;
        public MUser info = new MUser();
        public int MyNumber = -1;
        public int countMsg = 0;
       protected void Page_Load(object sender, EventArgs e)
       {
           if (!IsPostBack)
           {
               bandingUserInfoTop();
           }
       }

        public void bandingUserInfoTop()
        {
            if (Session["Login"] == "Congratulated")
            {               
                  Msg msg = new Msg();
                  // The message count is set before the token check, so it holds even when the
                  // token does not match.
                  countMsg = msg.GetListInfo(1000, "TooNumber=" + Convert.ToInt32(Session["UserNumber"]), "").Count;
                  string pwdToken = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
                  pwdToken = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pwdToken, "MD5").ToLower().Substring(0, 32);
                    User user = new User();
                    // The user is looked up once here and again on the next line. On a mismatch,
                    // info and UserName keep their defaults.
                    if (user.GetInfoByUserName(Session["UserName"].ToString()).Token == pwdToken )
                    {
                        info = user.GetInfoByUserName(Session["UserName"].ToString());
                        UserName = info.UserName;

                        Panel_TopNav.Visible = false;
                        Panel_UserInfo.Visible = true;
                    }                
            }
        }
   }
}
