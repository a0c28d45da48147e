/*
 * Developer page for the last step of creating a game: uploading the game file and confirming it.
 * The upload handler saves the file under /UploadGame/ with a timestamp name. It then inserts an
 * MGameInfo built from values already in Session and keeps the returned id in Session["gameID"].
 * The confirm button checks that this id finds a game before redirecting to /Login/; otherwise it
 * shows a reminder to upload first. On first load the page also counts messages addressed to
 * Session["UserNumber"], and it swaps the header to the user panel when the session token matches
 * the stored one.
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
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.Dev
{
    public class AccUpGame : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Panel Panel_UserInfo;
        protected Panel Panel_TopNav;
        protected Label Lb_ACC;
        protected ImageButton ImageButton1;
        protected FileUpload FileUpload_Game;
        protected Button bt_upGame;

        /// <summary>
        /// Header values read by the markup; they are filled only on first load and only after a
        /// matching token.
        /// </summary>
        public string UserName = String.Empty;
        public MUser info = new MUser();
        public int countMsg = 0;
        

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Msg m = new Msg();
                // Convert.ToInt32 turns a missing UserNumber into 0, so a visitor with no session
                // number gets the count for TooNumber=0.
                countMsg = m.GetListInfo(1000, "TooNumber=" + Convert.ToInt32(Session["UserNumber"]), "").Count;
                bandingUserInfoTop();
            }
        }


        /// <summary>
        /// Rebuilds the expected token as the lowercase MD5 hex of a constant prefix plus the
        /// session user name and number, then compares it with the Token on the stored user record.
        /// MD5 hex is 32 characters long, so Substring(0, 32) keeps the whole hash. Only on a match
        /// are the user record, name and panel swap applied.
        /// </summary>
        public void bandingUserInfoTop()
        {
            if (Session["Login"] == "Congratulated")
            {
                string token;
                token = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
                token = FormsAuthentication.HashPasswordForStoringInConfigFile(token, "MD5").ToLower().Substring(0, 32);
                User us = new User();
                if (us.GetInfoByUserName(Session["UserName"].ToString()).Token == token)
                {
                    info = us.GetInfoByUserName(Session["UserName"].ToString());
                    this.UserName = info.UserName;

                    this.Panel_TopNav.Visible = false;
                    this.Panel_UserInfo.Visible = true;
                }
            }
        }
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // Without the "frist" session flag the user is sent to login, with the current path
            // saved in LastUrl.
            if (Session["frist"] != "OK")
            {
                Session["LastUrl"] = HttpContext.Current.Request.Url.AbsolutePath;
                Response.Redirect("/Login/");
            }
            else 
            {
                GameInfo gi = new GameInfo(); 
            
                     if (Session["gameID"] != null)
                     {
                         MGameInfo mgi = gi.GetInfo(Convert.ToInt32(Session["gameID"]));
                         // A game row found for the stored id counts as a finished upload and
                         // moves on to the login page.
                         if (mgi != null)
                         {
                             Response.Redirect("/Login/");
                         }
                         else
                         {
                             Lb_ACC.Visible = true;
                             Lb_ACC.Text = "请先上传您的游戏，否则将不能完成创建！";
                         }
                     }
                     else
                     {
                         Lb_ACC.Visible = true;
                         Lb_ACC.Text = "请先上传您的游戏，否则将不能完成创建！";
                     }
            
            }
        }

        /// <summary>
        /// 上传游戏文件，用 UpGame 存在 Session 里的资料建立游戏
        /// </summary>
        protected void bt_upGame_Click(object sender, EventArgs e)
        {
            // Needs both the session flag and a chosen file; otherwise only the reminder label is
            // shown.
            if (Session["frist"] == "OK" && !string.IsNullOrEmpty(FileUpload_Game.FileName))
            {
                // The file name is a 15-digit yyMMddHHmmssfff stamp of the current time plus the
                // uploaded file's extension, e.g. game.xap becomes /UploadGame/ followed by the
                // stamp and .xap.
                string gamepath = "/UploadGame/" + DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_Game.FileName);
                FileUpload_Game.SaveAs(Server.MapPath(gamepath));
                MGameInfo mgi = new MGameInfo();
                // Each string value must be in Session, because ToString on a missing key throws;
                // the Convert.ToInt32 fields fall back to 0 instead.
                mgi.UserNumber = Convert.ToInt32(Session["gamenumber"]);
                mgi.GameName = Session["gamename"].ToString();
                mgi.GameType = Session["gameleixing"].ToString();
                mgi.GameAbout = Session["gameabout"].ToString();
                mgi.GameVersion = Session["gamebanben"].ToString();
                mgi.GameHight = Convert.ToInt32(Session["gamehight"]);
                mgi.GameWidth = Convert.ToInt32(Session["gamewidht"]);
                mgi.GamePic = Session["gamepicaddress"].ToString();
                mgi.GameAddress = gamepath;
                // InsertInfo's return value is stored as the game id that ImageButton1_Click looks
                // up later.
                Session["gameID"] = new GameInfo().InsertInfo(mgi);
                Lb_ACC.Visible = true;
                Lb_ACC.Text = "游戏上传成功！";
            }
            else
            {
                Lb_ACC.Visible = true;
                Lb_ACC.Text = "请先上传您的游戏，否则将不能完成创建！";
            }
        }
    }
}
