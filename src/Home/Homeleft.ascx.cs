/*
 * Builds the left-hand profile panel for the logged-in user and lets them post a short status
 * text. Page_Init runs before Page_Load, so on the first request BindingUserInfo fills the public
 * fields (name, head image, counters, last-modified age, status text) from lookups keyed by
 * Session["UserNumber"] before UserLoginManager checks the session token. The image-button handler
 * saves the posted text by updating the user's row or inserting a new one, records an event, then
 * calls BindingUserInfo again so the panel shows the new text. Each redirect to /Login/ in this
 * file first stores the current path in Session["LastUrl"].
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RaltaRex.BaseClass.PublicCommon;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;

namespace raltarex.Home
{
    public partial class Homeleft : System.Web.UI.UserControl
    {
        /// <summary>
        /// Used only to turn the user's ModifyTime into the relative text held in lasttime.
        /// </summary>
        public raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();
        public MUser info = new MUser();
        public MPass_UserInfo passinfo = new MPass_UserInfo();
        public string Username = string.Empty;
        public string HeadImg = string.Empty;
        public string UserNumber= string.Empty;
        public string lasttime = string.Empty;
        public string publicshuoshuo = string.Empty;
        private MMain_UserInfo maininfo = new MMain_UserInfo();
        /// <summary>
        /// The four counters stay "0" unless a main-info row exists for the user, so a user without
        /// that row sees zeros.
        /// </summary>
        public string INFO_Medal = "0";
        public string INFO_Heart = "0";
        public string INFO_Fans = "0";
        public string INFO_Gem = "0";
        /// <summary>
        /// -1 means "not read yet"; any other value, including 0, is treated as already cached.
        /// </summary>
        protected int _sessionNum = -1;
        /// <summary>
        /// The getter reads Session["UserNumber"] once per control instance and caches it. If the
        /// value does not parse, TryParse stores 0, and that 0 is cached too. It calls ToString on
        /// the session value, so callers check that the key is present first.
        /// </summary>
        protected int sessionNum
        {
            get
            {
                if (_sessionNum == -1)
                {
                    int.TryParse(Session["UserNumber"].ToString(), out _sessionNum);
                }
                return _sessionNum;
            }
            set
            {
                _sessionNum = value;
            }
        }
        public raltarex.PassComment.AllUserInfos au;
        /// <summary>
        /// The token check runs only on the first request; postbacks such as the status button rely
        /// on the session checks inside the handler.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                UserLoginManager();
            }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindingUserInfo();
            }
        }

        /// <summary>
        /// The expected token is the MD5 of a fixed prefix plus user name plus user number, as
        /// lowercase hex. An MD5 hex string has 32 characters, so Substring keeps all of it. That
        /// value must equal the Token stored for the user name, or the user is sent to log in.
        /// </summary>
        public void UserLoginManager()
        {
            if (Session["Login"] == "Congratulated")
            {
                string token;
                string userName = Session["UserName"].ToString();
                string userNumber = Session["UserNumber"].ToString();
                token = "TOKEN_SALT_PLACEHOLDER" + userName + userNumber;
                token = FormsAuthentication.HashPasswordForStoringInConfigFile(token, "MD5").ToLower().Substring(0, 32);
                User users = new User();
                if (users.GetInfoByUserName(userName).Token != token)
                {
                    Session["LastUrl"] = HttpContext.Current.Request.Url.AbsolutePath;
                    // Response.Redirect with one argument ends the request, so nothing after it
                    // runs.
                    Response.Redirect("/Login/");
                }
            }
            else
            {
                Session["LastUrl"] = HttpContext.Current.Request.Url.AbsolutePath;
                Response.Redirect("/Login/");
            }
        }

        /// <summary>
        /// The user number is read from the session directly for the User and Pass_UserInfo
        /// lookups, and through sessionNum for the rest. Both read the same key.
        /// </summary>
        public void BindingUserInfo()
        {
            if (Session["UserNumber"] != null)
            {
                User users = new User();
                Pass_UserInfo passof = new Pass_UserInfo();
                this.info = users.GetInfoByPK(Convert.ToInt32(Session["UserNumber"]));
                this.passinfo = passof.GetInfoByPK(Convert.ToInt32(Session["UserNumber"]));
                // au supplies the display name and head-image URL used further down.
                au = new raltarex.PassComment.AllUserInfos(sessionNum);
                Main_UserInfo mainuserof = new Main_UserInfo();
                maininfo = mainuserof.GetInfoByPK(sessionNum);
                if (maininfo != null)
                {
                    INFO_Medal = maininfo.B_Medal.ToString();
                    INFO_Heart = maininfo.B_Heart.ToString();
                    INFO_Gem = maininfo.B_Gem.ToString();
                    INFO_Fans = maininfo.B_Fans.ToString();
                }
                Username = au.GetName();
                HeadImg = au.GetUserImgUrl();
                UserNumber = Session["UserNumber"].ToString();
                // The relative time shown for the user comes from the User record's ModifyTime,
                // not from the main-info row.
                lasttime = pa.DateDiff(Convert.ToDateTime(info.ModifyTime));
                Main_UserInfo maininfoss = new Main_UserInfo();
                // The main-info row is fetched again here, twice when it exists. With no row, a
                // fixed reminder text is shown instead of a status.
                if (maininfoss.GetInfoByPK(sessionNum) != null)
                {
                    publicshuoshuo = maininfoss.GetInfoByPK(sessionNum).ShuoShuo;
                }
                else
                {
                    publicshuoshuo = "你太懒了，一句话都不肯留下！";
                }
            }
            else
            {
                Session["LastUrl"] = HttpContext.Current.Request.Url.AbsolutePath;
                Response.Redirect("/Login/");
            }
        }

        /// <summary>
        /// Saves the status text for the session user. It updates the main-info row when one exists
        /// for this UserNumber and inserts a new one otherwise. Either success path logs the same
        /// type-1 event.
        /// </summary>
        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string ShuoShuoText = string.Empty;
            if (Session["UserNumber"] != null)
            {
                ShuoShuoText = tb_textshuoshuo.Text;
                // Only a length of zero is rejected; the text is not trimmed, so whitespace-only
                // input is saved.
                if (ShuoShuoText.Length > 0)
                {
                    Main_UserInfo maininfof = new Main_UserInfo();
                    // The existence test builds its filter from the integer user number and only
                    // checks whether any row comes back.
                    if (maininfof.GetListInfo(1000, "UserNumber=" + sessionNum, "").Count>0)
                    {
                        // The update model carries only ID and ShuoShuo, taken from the row found
                        // for this user.
                        MMain_UserInfo maininfos = new MMain_UserInfo();  
                        maininfos.ID = maininfof.GetInfoByPK(sessionNum).ID;
                        maininfos.ShuoShuo = ShuoShuoText;
                        if (maininfof.UpdateInfo(maininfos))
                        {
                            MEven eveninfo = new MEven();
                            Even even = new Even();
                            eveninfo.MyNumber = sessionNum;
                            eveninfo.EveType = 1;
                            eveninfo.Events = ShuoShuoText;
                            // The event is written only after the main save reports success, so a
                            // failed save leaves no event.
                            even.InsertInfo(eveninfo);

                            // Rebinding is needed because Page_Init binds only on the first
                            // request, and without it this postback would render the old text.
                            BindingUserInfo();
                            tb_textshuoshuo.Text = "";
                        }
                        else
                        {
                            Response.Write("<script type='text/javascript'>alert('更新失败！');</script>");
                        }
                    }
                    else
                    {
                        MMain_UserInfo maininfos = new MMain_UserInfo();  
                        maininfos.UserNumber = sessionNum;
                        maininfos.ShuoShuo = ShuoShuoText;
                        if (maininfof.InsertInfo(maininfos) > 0)
                        {
                            MEven eveninfo = new MEven();
                            Even even = new Even();
                            eveninfo.MyNumber = sessionNum;
                            eveninfo.EveType = 1;
                            eveninfo.Events = ShuoShuoText;
                            even.InsertInfo(eveninfo);

                            BindingUserInfo();
                            tb_textshuoshuo.Text = "";
                        }
                        else
                            Response.Write(ScriptHelper.GetAlertAndBack("插入失败！"));
                    }
                }
                else
                    Response.Write(ScriptHelper.GetAlertAndBack("必须大于0个字符！"));
            }
            else
            {
                Session["LastUrl"] = HttpContext.Current.Request.Url.AbsolutePath;
                Response.Redirect("/Login/");
            }

        }
    }
}
