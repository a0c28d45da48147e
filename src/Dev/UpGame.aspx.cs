/*
 * Runs a game-upload form that only members with user level 3 or higher may use. On first load it
 * counts the member's messages. If the session token matches the stored user record, it also shows
 * the user-info panel in place of the top navigation. On submit it checks the name, display size
 * and a PNG or JPEG screenshot, then saves the image and a 130x80 thumbnail. It then copies every
 * form value into session and redirects to AccUpGame.aspx. If any check fails, a message is
 * written into ltlTip instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using RaltaRex.BaseClass.BLL;

namespace raltarex.Dev
{
    public partial class UpGame : System.Web.UI.Page
    {
        public string UserName = string.Empty;
        /// <summary>
        /// Stays an empty user until bandingUserInfoTop or the upload handler replaces it with a
        /// loaded record.
        /// </summary>
        public MUser info = new MUser();

        /// <summary>
        /// This is the count of message rows addressed to the member. It is set on first load only,
        /// so it stays 0 on postbacks.
        /// </summary>
        public int countMsg = 0;

        /// <summary>
        /// 保存数据库中的UserNumber
        /// </summary>
        protected int _SessionNumber = -1;
        /// <summary>
        /// 目前登录会员的编号
        /// </summary>
        protected virtual int SessionNumber
        {
            get
            {
                // -1 means "not read yet". The first read converts Session["UserNumber"] and
                // caches it for the request. Convert.ToInt32 turns a missing entry into 0, not -1.
                if (_SessionNumber == -1)
                {
                    _SessionNumber = Convert.ToInt32(Session["UserNumber"]);
                }
                return _SessionNumber;
            }
            set
            {
                _SessionNumber = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks such as the upload click skip both the message count and the panel
            // binding.
            if (!IsPostBack)
            {
                #region 关于短信提示数量

                Msg msg_obj = new Msg();
                // A missing session number converts to 0, so the filter then reads TooNumber=0.
                countMsg = msg_obj.GetListInfo(1000, "TooNumber=" + Convert.ToInt32(Session["UserNumber"]), "").Count;

                #endregion

                bandingUserInfoTop();
            }
        }

        public void bandingUserInfoTop()
        {
            if (Session["Login"] == "Congratulated")
            {
                // The token is the MD5 of a fixed prefix followed by the session user name and
                // number. For example, name "abc" and number 12 hash prefix+"abc12". ToString
                // throws if either session entry is missing.
                string Token = "TOKEN_SALT_PLACEHOLDER"+ Session["UserName"].ToString()+ Session["UserNumber"].ToString();
                // An MD5 hex digest is 32 characters, so Substring keeps the whole lowercased
                // digest. It must equal the stored Token exactly.
                Token = FormsAuthentication.HashPasswordForStoringInConfigFile(Token, "MD5").ToLower().Substring(0, 32);
                RaltaRex.BaseClass.BLL.User u = new RaltaRex.BaseClass.BLL.User();
                if (u.GetInfoByUserName(Session["UserName"].ToString()).Token == Token)
                {
                    // The record is fetched a second time so that it can be kept in info for
                    // UserName and the panel.
                    info = u.GetInfoByUserName(Session["UserName"].ToString());
                    UserName = info.UserName;
                    Panel_TopNav.Visible = false;
                    Panel_UserInfo.Visible = true;
                }
            }


        }
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            RaltaRex.BaseClass.BLL.User uobj = new RaltaRex.BaseClass.BLL.User();
            // Members below level 3 get an alert-and-back script in ltlTip. None of the form
            // checks run for them.
            if (uobj.GetInfoByPK(SessionNumber).Userlevel >= 3)
            {
                string gamename = Tb_GameName.Text;
                string gameleixing = DDl_leixing.SelectedValue;
                string gameabout = Tb_Ms.Text;
                string gamebanben = ddl_banben.SelectedValue;
                string gamehight = Tb_Hight.Text;
                string gamewidht = Tb_Width.Text;
                string gamepicaddress = string.Empty;
                raltarex.PassComment.UploadInfo Newuf = new raltarex.PassComment.UploadInfo();


                // An empty name skips every check and leaves ltlTip unchanged, so no message is
                // shown.
                if (gamename != null && gamename.Length != 0)
                {
                    //只能输入中文
                    if (Newuf.IsZhongWen(gamename))
                    {
                        if (Newuf.IsNumber(gamehight) && Newuf.IsNumber(gamewidht))
                        {
                            // Height up to 600 and width up to 800 are allowed, both inclusive.
                            // For example, 600 by 800 passes and 601 by 400 fails.
                            if (Convert.ToInt32(gamehight) <= 600 && Convert.ToInt32(gamewidht) <= 800)
                            {
                                // With no session number, the member is sent to login with this
                                // path saved in LastUrl, and Response.Redirect ends the request.
                                if (Session["UserNumber"] != null)
                                {
                                    RaltaRex.BaseClass.BLL.User u = new RaltaRex.BaseClass.BLL.User();
                                    info = u.GetInfoByPK(Convert.ToInt32(Session["UserNumber"]));
                                }
                                else
                                {
                                    Session["LastUrl"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                                    Response.Redirect("/Login/");
                                }

                                // The form values are copied into session only if the loaded
                                // record has a Number.
                                if (info.Number != null)
                                {
                                    Session["gamenumber"] = info.Number;
                                    Session["gameleixing"] = gameleixing;
                                    Session["gamename"] = gamename;
                                    Session["gameabout"] = gameabout;
                                    Session["gamebanben"] = gamebanben;
                                    Session["gamehight"] = gamehight;
                                    Session["gamewidht"] = gamewidht;


                                    if (!string.IsNullOrEmpty(FileUpload_Pic.FileName))
                                    {
                                        string filename = FileUpload_Pic.FileName;
                                        //文件扩展名
                                        string fileex = System.IO.Path.GetExtension(filename);
                                        //文件大小
                                        int filesize = FileUpload_Pic.PostedFile.ContentLength;
                                        //新文件名
                                        string fileNewName = "/UploadGameImg/" + DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_Pic.FileName);
                                        //缩略图
                                        string filenameNewTumh = "/UploadGameImg/Tumh/th_" + DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_Pic.FileName);

                                        // The extension must exactly match one of the six listed
                                        // spellings, so ".Jpg" is rejected.
                                        if ((fileex == ".png" || fileex == ".PNG" || fileex == ".jpg" || fileex == ".JPG" || fileex == ".jpeg" || fileex == ".JPEG"))
                                        {
                                            // This uses integer division. A 1,048,575-byte file
                                            // gives 1023 and passes, while 1,048,576 bytes gives
                                            // 1024 and is refused.
                                            if (filesize / 1024 < 1024)
                                            {
                                                // The full image is saved first because ImageClass
                                                // is built from that saved file's path.
                                                FileUpload_Pic.SaveAs(Server.MapPath(fileNewName));
                                                raltarex.PassComment.ImageClass IC = new raltarex.PassComment.ImageClass(Server.MapPath(fileNewName));
                                                // The thumbnail is 130 by 80 under
                                                // UploadGameImg/Tumh. Only on success does its path,
                                                // not the full image's, become the game picture.
                                                if (IC.GetReducedImage(130, 80, Server.MapPath(filenameNewTumh)))
                                                {
                                                    gamepicaddress = filenameNewTumh;
                                                    Session["gamepicaddress"] = gamepicaddress;

                                                    if (Session["gamenumber"] != null && Session["gameleixing"] != null && Session["gamename"] != null && Session["gameabout"] != null)
                                                    {
                                                        // The "frist" marker goes into session with the
                                                        // other game values before the hand-off to
                                                        // AccUpGame.aspx.
                                                        Session["frist"] = "OK";
                                                        Response.Redirect("/Dev/AccUpGame.aspx");
                                                    }
                                                    else
                                                    {
                                                        ltlTip.Text = "创建失败！";
                                                    }
                                                }
                                                else
                                                {
                                                    ltlTip.Text = "上传图片失败！";
                                                }
                                            }
                                            else
                                            {
                                                ltlTip.Text = "图片大小不能超过1M！";
                                            }
                                        }
                                        else
                                        {
                                            ltlTip.Text = "格式不正确，只支持.PNG/.jpg/.jpeg格式类型的图片！";
                                        }
                                    }
                                    else
                                    {
                                        ltlTip.Text = "没有选择上传的截图！";
                                    }
                                }
                                else
                                {
                                    ltlTip.Text = "创建失败！";
                                }
                            }
                            else
                            {
                                ltlTip.Text = "创建失败！显示高宽不能大于800*600！";
                            }
                        }
                        else
                        {
                            ltlTip.Text = "创建失败！显示高度，请输入数字";
                        }
                    }
                    else
                    {
                        ltlTip.Text = "游戏名称错误！";
                    }
                }

            }
            else
            {
                ltlTip.Text = ScriptHelper.GetAlertAndBack("非管理员,您不能进行游戏上传和添加！");

            }
        }
    }
}
