/*
 * Lets a logged-in member create one community star. Page_Load runs UserLoginManager, which
 * redirects visitors whose session token fails to login. It then refills the name and description
 * boxes from session. The image upload saves a 105x55 thumbnail and keeps its path and the typed
 * text in session. It then redirects back to this page so that the boxes and preview survive the
 * round trip. The create button checks the image, the name length, the description, and that the
 * member has no star yet. It then inserts the star and a membership row whose type depends on the
 * member's level.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;

namespace raltarex.Star
{
    public partial class AddStarHome : System.Web.UI.Page
    {
        public raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();

        /// <summary>
        /// sessionNum, au, name and url are set by UserLoginManager on first load only, and stay
        /// unset on postbacks.
        /// </summary>
        public int sessionNum;
        public raltarex.PassComment.AllUserInfos au;
        public string name;
        public string url;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                #region 验证是否登录
                // The login check runs before the refill, so a visitor without a valid token is
                // redirected first.
                UserLoginManager();
                //判断是否存在上级页面回填的SESSION
                if (Session["StarAbout"] != null && Session["StarName"] != null)
                {
                    // Both entries are written by bt_upImg_Click just before it redirects back
                    // here.
                    TB_Star_About.Text = Session["StarAbout"].ToString();
                    TB_Star_Name.Text = Session["StarName"].ToString();
                }
                this.Page.Title = "添加社区星系-示例社区总部";
                #endregion
            }
        }
        #region 验证是否登录,并绑定登录人的信息

        /// <summary>
        /// 用户登录验证
        /// </summary>
        public void UserLoginManager()
        {
            // Any session not marked as logged in is sent to login, with this path saved in
            // LastUrl.
            if (Session["Login"] == "Congratulated")
            {
                int userNumber = Convert.ToInt32(Session["UserNumber"]);
                sessionNum = userNumber;
                // au, name and url are filled before the token check, so they are set even for a
                // session that is then redirected.
                au = new raltarex.PassComment.AllUserInfos(userNumber);
                name = au.GetName();//显示用户名称
                url = au.GetUserImgUrl();//显示头像地址
                // This is the same token as on other pages: the MD5 of a fixed prefix, the session
                // user name and the user number, lowercased and compared to the stored Token.
                string Token = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
                Token = FormsAuthentication.HashPasswordForStoringInConfigFile(Token, "MD5").ToLower().Substring(0, 32);
                RaltaRex.BaseClass.BLL.User user_obj = new RaltaRex.BaseClass.BLL.User();
                if (user_obj.GetInfoByUserName(Session["UserName"].ToString()).Token != Token)
                {
                    //未经过验证登录上来的，返回到登录界面
                    Session["LastUrl"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath; 
                    Response.Redirect("/Login/");
                }
            }
            else
            {
                //未经过验证登录上来的，返回到登录界面
                Session["LastUrl"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath; 
                Response.Redirect("/Login/");
            }
        }

        #endregion

        #region 上传图片
        /// <summary>
        /// 图片URL地址
        /// </summary>
        public string _imgstrul = string.Empty;

        /// <summary>
        /// 项目图片URL地址
        /// </summary>
        protected virtual string imgstrul
        {
            get
            {
                // Each read refreshes the backing field from Session["UpStarImg"]. Before any
                // upload it falls back to the default star image.
                if (Session["UpStarImg"] != null)
                {
                    _imgstrul = Session["UpStarImg"].ToString();
                    return _imgstrul;
                }
                else
                {
                    return _imgstrul = "/Public/Images/starnopic.jpg";
                }
            }
            set { _imgstrul = value; }
        }

        protected void bt_upImg_Click(object sender, EventArgs e)
        {

            if (!string.IsNullOrEmpty(FileUpload_Img.FileName))
            {
                string filename = FileUpload_Img.FileName;
                //文件扩展名
                string fileex = System.IO.Path.GetExtension(filename);
                //文件大小
                int filesize = FileUpload_Img.PostedFile.ContentLength;
                //新文件名
                string fileNewName = "/Star/UploadImg/" + DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_Img.FileName);
                //缩略图
                string filenameNewTumh = "/Star/StarImg/Tumh/th_" + DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_Img.FileName);
                // The extension must match one of the six spellings exactly. Other case mixes and
                // other image types are refused.
                if ((fileex == ".png" || fileex == ".PNG" || fileex == ".jpg" || fileex == ".JPG" || fileex == ".jpeg" || fileex == ".JPEG"))
                {
                    // Integer KB division: files of 1,048,576 bytes or more give 1024 and are
                    // refused.
                    if (filesize / 1024 < 1024)
                    {
                        FileUpload_Img.SaveAs(Server.MapPath(fileNewName));
                        raltarex.PassComment.ImageClass IC = new raltarex.PassComment.ImageClass(Server.MapPath(fileNewName));
                        // The thumbnail is 105 by 55 under Star/StarImg/Tumh. Its path is what the
                        // create button later saves as StarImg.
                        if (IC.GetReducedImage(105, 55, Server.MapPath(filenameNewTumh)))
                        {
                            Session["UpStarImg"] = filenameNewTumh;
                            if (Session["UpStarImg"] != null)
                            {
                                // The typed text is kept in session because the redirect below
                                // reloads the page fresh, and Page_Load copies it back.
                                Session["StarName"] = TB_Star_Name.Text;
                                Session["StarAbout"] = TB_Star_About.Text;
                                imgstrul = Session["UpStarImg"].ToString();

                               // Redirecting to this same page makes the next request a first
                               // load, so the boxes are refilled and imgstrul shows the new
                               // thumbnail.
                               Response.Redirect("/Star/AddStarHome.aspx");

                                lb_acc.Visible = true;
                                lb_acc.Text = "上传图片成功！";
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
        }

        #endregion


        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            RaltaRex.BaseClass.BLL.User user_obj = new RaltaRex.BaseClass.BLL.User();
            // A missing session number converts to 0.
            int userNumber = Convert.ToInt32(Session["UserNumber"]);

            // An uploaded thumbnail in session is required before any other check runs.
            if (Session["UpStarImg"] != null)
            {
                
                // The name must be 3, 4 or 5 characters long. For example, "ab" (2) and "abcdef"
                // (6) are both refused.
                if (TB_Star_Name.Text.Length > 2 && TB_Star_Name.Text.Length < 6)
                {
                    if (TB_Star_About.Text.Length > 0)
                    {
                        RaltaRex.BaseClass.BLL.Star_Main star_main_obj = new RaltaRex.BaseClass.BLL.Star_Main();
                        RaltaRex.BaseClass.Model.MStar_Main star_main_modle = new RaltaRex.BaseClass.Model.MStar_Main();

                        star_main_modle.Dis = TB_Star_About.Text;
                        star_main_modle.StarTitle = TB_Star_Name.Text;
                        star_main_modle.MyNumber = userNumber;
                        star_main_modle.StarImg = Session["UpStarImg"].ToString();
                        star_main_modle.Recommend = 0;
                        star_main_modle.BBsNum = 1;
                        // Any star row with MyNumber equal to this member means one already
                        // exists, and creation is refused.
                        if (star_main_obj.GetListInfo(1, "MyNumber=" + userNumber, "").Count < 1)
                        {
                            int userlevel = user_obj.GetInfoByPK(userNumber).Userlevel;

                            // Level 3 or higher gives Recommend 1 and MemberType 3. Lower levels
                            // get Recommend 0 and MemberType 2.
                            if (userlevel >= 3)
                            {
                                star_main_modle.Recommend = 1;

                                if (star_main_obj.InsertInfo(star_main_modle) > 0)
                                {

                                    Star_Box starbox_obj = new Star_Box();
                                    RaltaRex.BaseClass.Model.MStar_Box starbox_model = new RaltaRex.BaseClass.Model.MStar_Box();

                                    // Any exception in the lookup or membership insert is
                                    // swallowed, for example when no row is found for the title.
                                    // The star row stays inserted and no message is shown.
                                    try
                                    {
                                        // The new star's ID is found again by title, with single
                                        // quotes doubled for the SQL literal. If several stars
                                        // share the title, the first row returned is used.
                                        DataTable dt = star_main_obj.GetListInfo(1, "", "StarTitle='" + TB_Star_Name.Text.Replace("'", "''") + "'", "");
                                        DataRow dr = dt.Rows[0];
                                        starbox_model.StarID = Convert.ToInt32(dr["ID"]);
                                        starbox_model.MyNumber = Convert.ToInt32(Session["UserNumber"]);
                                        starbox_model.MemberType = 3;
                                        // The page redirects to the star list only after the
                                        // membership insert succeeds.
                                        if (starbox_obj.InsertInfo(starbox_model) > 0)
                                        {
                                            Response.Redirect("/Star/");
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    lb_acc.Visible = true;
                                    lb_acc.Text = "建立失败了！请联系管理员！";
                                }

                            }
                            else
                            {
                                star_main_modle.Recommend = 0;
                                if (star_main_obj.InsertInfo(star_main_modle) > 0)
                                {

                                    Star_Box starbox_obj = new Star_Box();
                                    RaltaRex.BaseClass.Model.MStar_Box starbox_model = new RaltaRex.BaseClass.Model.MStar_Box();

                                    try
                                    {
                                        // Same lookup and membership insert as in the branch
                                        // above, but with MemberType 2.
                                        DataTable dt = star_main_obj.GetListInfo(1, "", "StarTitle='" + TB_Star_Name.Text.Replace("'", "''") + "'", "");
                                        DataRow dr = dt.Rows[0];
                                        starbox_model.StarID = Convert.ToInt32(dr["ID"]);
                                        starbox_model.MyNumber = Convert.ToInt32(Session["UserNumber"]);
                                        starbox_model.MemberType = 2;
                                        if (starbox_obj.InsertInfo(starbox_model) > 0)
                                        {
                                            Response.Redirect("/Star/");
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    lb_acc.Visible = true;
                                    lb_acc.Text = "建立失败了！请联系管理员！";
                                }
                            }
                        }
                        else
                        {
                            lb_acc.Visible = true;
                            lb_acc.Text = "已经建立过星球的会员！不能再次建立星球！";
                        }
                    }
                    else
                    {
                        lb_acc.Visible = true;
                        lb_acc.Text = "请认真填写星座的描述啊！";
                    }
                }
                else
                {
                    lb_acc.Visible = true;
                    lb_acc.Text = "星座名称在2-10个字符间！";
                }
            }
            else
            {
                lb_acc.Visible = true;
                lb_acc.Text = "你还没有上传图片呢，请选择一张漂亮的图片吧！";
            }
        }


    }
}
