/*
 * Site master page that swaps the top navigation for a user panel when the session login is
 * confirmed. On first load it counts messages addressed to Session["UserNumber"] into countMsg,
 * then runs bandingUserInfoTop. That method sets MyNumber from the session and checks the
 * session's derived token against the stored user record before loading the user.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using raltarex.PassComment;

namespace raltarex
{
    public class BrararexM : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected Panel Panel_UserInfo;
        protected Panel Panel_TopNav;
        protected TextBox TextBox1;
        protected ImageButton ImageButton1;
        protected ContentPlaceHolder ContentPlaceHolder1;

        public string UserName = String.Empty;
        public MUser info = new MUser();
        public int MyNumber = -1;
        /// <summary>
        /// Message count for the header; Convert.ToInt32 makes a missing session number count
        /// messages for 0.
        /// </summary>
        public int countMsg = 0;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Msg m = new Msg();
                countMsg = m.GetListInfo(1000, "TooNumber=" + Convert.ToInt32(Session["UserNumber"]), "").Count;
                bandingUserInfoTop();
            }
        }


        /// <summary>
        /// MyNumber is set from the session before the token check, so it holds the session number
        /// even when the token does not match and the panels stay as they are.
        /// </summary>
        public void bandingUserInfoTop()
        {
            if (Session["Login"] == "Congratulated")
            {
                MyNumber = Convert.ToInt32(Session["UserNumber"]);
                string token;
                token = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
                // Lowercase MD5 hex of the prefix, user name and number; the hash is 32
                // characters, so Substring keeps all of it.
                token = FormsAuthentication.HashPasswordForStoringInConfigFile(token, "MD5").ToLower().Substring(0, 32);
                User us = new User();
                // The user is loaded twice, once for the comparison and again for the fields
                // below.
                if (us.GetInfoByUserName(Session["UserName"].ToString()).Token == token)
                {
                    info = us.GetInfoByUserName(Session["UserName"].ToString());
                    this.UserName = info.UserName;

                    this.Panel_TopNav.Visible = false;
                    this.Panel_UserInfo.Visible = true;
                }
            }
        }
    }
}
