/*
 * Profile page where a logged-in user edits their details and uploads an avatar. UserLoginManager
 * runs on every request, including postbacks, so both click handlers run only after it has checked
 * the session flag and compared a recomputed MD5 token with the Token stored for the user. The
 * avatar upload saves the original file, writes a 120x120 thumbnail and stores the thumbnail path
 * on the Pass_UserInfo record. The save button validates the ID number and name, then updates the
 * User and Pass_UserInfo records found through Session["UserNumber"].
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
using RaltaRex.BaseClass.PublicCommon;
using raltarex.PassComment;
using System.IO;
namespace raltarex.Home
{
    public class Med_UserInfo : System.Web.UI.Page
    {
        protected Homeleft Homeleft1;
        protected TextBox tb_UserName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox tb_RealName;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox tb_UserID;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox tb_QQ;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected FileUpload FileUpload_Img;
        protected Button bt_upImg;
        protected ImageButton ImageButton1;
        protected Label lb_acc;

        /// <summary>
        /// sessionNum, au, name and url are filled only by UserLoginManager, and only when the
        /// login check passes.
        /// </summary>
        public int sessionNum;
        public AllUserInfos au;
        public string name;
        public string url;
        public PublicAcc pa = new PublicAcc();
        
        public MUser info = new MUser();
        public MPass_UserInfo passinfo = new MPass_UserInfo();

        IsLogin il = new IsLogin();
        Pass_UserInfo userobj = new Pass_UserInfo();
        User uobj = new User();
        /// <summary>
        /// Set only by the avatar upload handler, from the login info for the session's user
        /// number.
        /// </summary>
        MUser uinfo;

        /// <summary>
        /// Image path for the current user, refreshed by BindingUserInfo.
        /// </summary>
        public string imgstrul;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before the IsPostBack test so that saves and uploads also require a valid
            // login; the redirect ends the request before any handler.
            UserLoginManager();//保存时也要是登录的用户
            if (!IsPostBack)
            {
                Page.Title = "修改我的用户信息-星河互娱平台";
                BindingUserInfo();
            }
        }


        //登陆判断
        public void UserLoginManager()
        {
            // Beyond the session flag, the stored Token must equal a hash of a fixed prefix plus
            // UserName and UserNumber, which is how daoru builds it for new accounts.
            if (Session["Login"] == "Congratulated")
            {
                sessionNum = Convert.ToInt32(Session["UserNumber"]);
                au = new AllUserInfos(sessionNum);
                name = au.GetName();
                url = au.GetUserImgUrl();

                string TokenStr = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
                // The hash helper returns 32 uppercase hex characters; ToLower gives the lowercase
                // form the stored Token is compared in, and Substring(0, 32) keeps all of it.
                TokenStr = FormsAuthentication.HashPasswordForStoringInConfigFile(TokenStr, "MD5").ToLower().Substring(0, 32);
                User uinfo = new User();
                if (uinfo.GetInfoByUserName(Session["UserName"].ToString()).Token != TokenStr)
                {
                    // LastUrl records the page path before the redirect to /Login/.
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

        public void BindingUserInfo()
        {
            // Without a user number in the session nothing is bound and the fields stay empty.
            if (Session["UserNumber"] != null)
            {
                User uobj = new User();
                Pass_UserInfo passobj = new Pass_UserInfo();
                // Both records are fetched by the session's user number; info supplies real name
                // and ID number, passinfo the nickname and QQ.
                info = uobj.GetInfoByPK(Convert.ToInt32(Session["UserNumber"]));
                passinfo = passobj.GetInfoByPK(Convert.ToInt32(Session["UserNumber"]));
                if (passinfo != null)
                {
                    // Pass_Name and QQ are copied only when non-null, so those boxes otherwise
                    // stay empty.
                    if (passinfo.Pass_Name != null)
                    {
                        this.tb_UserName.Text = passinfo.Pass_Name.ToString();
                    }
                    if (passinfo.QQ != null)
                    {
                        this.tb_QQ.Text = passinfo.QQ.ToString();
                    }
                    this.tb_RealName.Text = info.RealName.ToString();
                    this.tb_UserID.Text = info.UserId.ToString();
                    imgstrul = il.GetUserInfo_UserImg(info.Number);
                }
                else
                {
                    // A missing Pass_UserInfo record goes to the error page with the NULLERR code.
                    Response.Redirect("/Err/ErrMsg.aspx?Errid=" + (int)Err.NULLERR);
                }
            }
        }

        protected void bt_upImg_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(FileUpload_Img.FileName))
            {
                string UrlFilename = FileUpload_Img.FileName;
                string fileExtension = System.IO.Path.GetExtension(UrlFilename);
                int fileLength = FileUpload_Img.PostedFile.ContentLength;
                // Original and thumbnail names use a timestamp from the two-digit year down to
                // milliseconds; the thumbnail goes under Tumh with a "th_" prefix.
                string s = "/UploadImg/" + System.DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_Img.FileName);
                string th = "/UploadImg/Tumh/th_" + System.DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_Img.FileName);
                // Exact string match, so only all-lowercase or all-uppercase forms pass; ".Jpg" is
                // rejected.
                if (fileExtension == ".png" || fileExtension == ".PNG" || fileExtension == ".jpg" || fileExtension == ".JPG" || fileExtension == ".jpeg" || fileExtension == ".JPEG")
                {
                    // Integer division to whole kilobytes: 1,048,575 bytes gives 1023 and is
                    // accepted, while 1,048,576 gives 1024 and is rejected.
                    if (fileLength / 1024 < 1024)
                    {
                        FileUpload_Img.SaveAs(Server.MapPath(s));
                        ImageClass img = new ImageClass(Server.MapPath(s));
                        // A false result from the 120x120 reduction shows the failure message.
                        if (img.GetReducedImage(120, 120, Server.MapPath(th)))
                        {
                            MPass_UserInfo head = new MPass_UserInfo();
                            if (Session["UserNumber"] != null)
                            {
                                this.uinfo = il.LoginInfo(Convert.ToInt32(Session["UserNumber"]));
                                // Only ID and Head_Img are set on the new model before UpdateInfo.
                                head.ID = userobj.GetInfoByPK(this.uinfo.Number).ID;
                                head.Head_Img = th;
                                if (userobj.UpdateInfo(head))
                                {
                                    // Rerunning the login check and the binding refreshes imgstrul
                                    // and the text boxes after the update.
                                    UserLoginManager();
                                    BindingUserInfo();
                                    lb_acc.Visible = true;
                                    lb_acc.Text = "上传图片成功！";
                                }
                            }
                            else
                            {
                                Response.Redirect("/login/");
                            }
                        }
                        else
                        {
                            lb_acc.Visible = true;
                            lb_acc.Text = "上传图片失败！";
                        }
                    }
                    else
                    {
                        lb_acc.Visible = true;
                        lb_acc.Text = "上传的头像不能超过1M！";
                    }
                }
                else
                {
                    lb_acc.Visible = true;
                    lb_acc.Text = "上传文件格式不正确！";
                }
            }
            else
            {
                lb_acc.Visible = true;
                lb_acc.Text = "请选择要上传的头像图片！";
            }

        }//上传图片处理
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            UploadInfo upload = new UploadInfo();
            string UsN = tb_UserName.Text;
            string UserID = tb_UserID.Text;
            string RealN = tb_RealName.Text;
            string QQ = tb_QQ.Text;
            // Checks run in order: digits only, exactly 18 characters, then a Chinese name; the
            // first failure sets its message and stops.
            if (upload.IsNumber(UserID))
            {
                if (UserID.Length == 18)
                {
                    if (upload.IsZhongWen(RealN))
                    {
                        //会员表
                        MPass_UserInfo pass_userinfo = new MPass_UserInfo();
                        // Both record IDs are looked up again from the session's user number
                        // rather than read from the form.
                        pass_userinfo.ID = userobj.GetInfoByPK(Convert.ToInt32(Session["UserNumber"])).ID;
                        pass_userinfo.Pass_Name = UsN;
                        pass_userinfo.QQ = QQ;
                        //资料表
                        MUser user = new MUser();
                        user.ID = uobj.GetInfoByPK(Convert.ToInt32(Session["UserNumber"])).ID;
                        user.UserId = UserID;
                        user.RealName = RealN;
                        // The && short-circuits, so Pass_UserInfo is updated only if the User
                        // update succeeds; a failure shows no message.
                        if (uobj.UpdateInfo(user) && userobj.UpdateInfo(pass_userinfo))
                        {
                            UserLoginManager();
                            BindingUserInfo();
                            Response.Redirect("/Home/");
                        }                       
                    }
                    else
                    {
                        lb_acc.Visible = true;
                        lb_acc.Text = "姓名必须是中文！";
                    }
                }
                else
                {
                    lb_acc.Visible = true;
                    lb_acc.Text = "身份证必须是18位的数字！";
                }

            }
            else
            {
                lb_acc.Visible = true;
                lb_acc.Text = "身份证必须是数字！";
            }
        }//保存用户基本信息
    }
    }
