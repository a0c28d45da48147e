/*
 * Lets a logged-in member edit their profile. On first load, IsLogins resolves the member from
 * session into uinfo, and the page redirects to login if that fails. BingPageInfo then fills in
 * the nickname, QQ, sex and imgstrul. The upload button stores a 120x120 thumbnail path as
 * Head_Img and rebinds the page. The save button writes nickname, QQ and sex and then returns to
 * the PassHome default page. Each click handler reloads the member itself, because uinfo is set
 * only during the first-load check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;

namespace raltarex.PassHome
{
    public partial class M_UserInfo : System.Web.UI.Page
    {
        private User uobj = new User();
        
        RaltaRex.BaseClass.Model.MPass_UserInfo userinfo = new RaltaRex.BaseClass.Model.MPass_UserInfo();
        Pass_UserInfo userobj = new Pass_UserInfo();
        private raltarex.PassComment.IsLogin il = new raltarex.PassComment.IsLogin();
        /// <summary>
        /// Null until IsLogins or a click handler loads it. Page_Load treats null as a failed
        /// login.
        /// </summary>
        private RaltaRex.BaseClass.Model.MUser uinfo;

        public string imgstrul;//图片URL地址

        /// <summary>
        /// 检查是否登录
        /// </summary>
        public void IsLogins()
        {
            // Without the login marker the member is sent to login, and Response.Redirect ends the
            // request.
            if (Session["Login"] != "Congratulated")
            {
                Response.Redirect("/Login/");
            }
            else
            {
                if (Session["UserName"] != null)
                {
                    raltarex.PassComment.IsLogin Is = new raltarex.PassComment.IsLogin();
                    // With a user name present, uinfo is loaded only if IsIFLogin accepts the name
                    // and number pair. A rejection leaves uinfo null.
                    if (Is.IsIFLogin(Session["UserName"].ToString(), Session["UserNumber"].ToString()))
                    {
                        uinfo = Is.LoginInfo(Convert.ToInt32(Session["UserNumber"]));
                    }
                }
                else
                {
                    // Without a user name, the session number alone is enough to load the member.
                    if (Session["UserNumber"] != null)
                    {
                        uinfo = uobj.GetInfoByPK(Convert.ToInt32(Session["UserNumber"])); 
                    }
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                this.Page.Title = "修改通行证信息";//修改个人信息
                IsLogins();
                // Catches every path in IsLogins that leaves uinfo null, including a session with
                // neither a name nor a number.
                if (uinfo == null)//登录信息对不上
                {
                    Response.Redirect("/Login/");
                }
                BingPageInfo();
            }
        }


        #region 绑定页面的信息和图片信息
        /// <summary>
        /// 绑定信息到页面上
        /// </summary>
        public void BingPageInfo()
        {
            // The profile row is looked up by uinfo.Number, so uinfo must be set before this call.
            userinfo = userobj.GetInfoByPK(uinfo.Number);
            lb_username2.Text = uinfo.UserName;
            Tb_NiCheng.Text = userinfo.Pass_Name;
            Tb_QQ.Text = userinfo.QQ;
            // Compares the stored Sex with the list's current selection. A match selects item 0
            // and anything else selects item 1, so the list needs at least two items.
            if (userinfo.Sex == RadioButtonList1.SelectedValue)
            {
                RadioButtonList1.Items[0].Selected = true;
            }
            else
            {
                RadioButtonList1.Items[1].Selected = true;
            }
            // imgstrul comes from GetUserInfo_UserImg for the member number, not from the profile
            // row just loaded.
            imgstrul = il.GetUserInfo_UserImg(uinfo.Number);//显示头像
        }
        #endregion


        #region 上传图片
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(FileUpload_Img.FileName))
            {
                string filename = FileUpload_Img.FileName; ;
                //文件扩展名
                string fileex = System.IO.Path.GetExtension(filename);
                //文件大小
                int filesize = FileUpload_Img.PostedFile.ContentLength;
                //新文件名
                string fileNewName = "/UploadImg/" + DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_Img.FileName);
                //缩略图
                string filenameNewTumh = "/UploadImg/Tumh/th_" + DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_Img.FileName);

                // Only these six exact spellings pass. Others, such as ".Jpg" or ".gif", get the
                // format message.
                if ((fileex == ".png" || fileex == ".PNG" || fileex == ".jpg" || fileex == ".JPG" || fileex == ".jpeg" || fileex == ".JPEG"))
                {
                    // Integer KB division: files up to 1,048,575 bytes pass, and 1,048,576 bytes
                    // or more are refused.
                    if (filesize / 1024 < 1024)
                    {
                        FileUpload_Img.SaveAs(Server.MapPath(fileNewName));
                        raltarex.PassComment.ImageClass IC = new raltarex.PassComment.ImageClass(Server.MapPath(fileNewName));
                        // The thumbnail is 120 by 120 under UploadImg/Tumh. Its path, not the full
                        // image's, becomes Head_Img.
                        if (IC.GetReducedImage(120, 120, Server.MapPath(filenameNewTumh)))
                        {
                            // These locals shadow the page fields, so the update model carries
                            // only ID and Head_Img.
                            Pass_UserInfo userobj = new Pass_UserInfo();
                            RaltaRex.BaseClass.Model.MPass_UserInfo userinfo = new RaltaRex.BaseClass.Model.MPass_UserInfo();
                            raltarex.PassComment.IsLogin Is = new raltarex.PassComment.IsLogin();
                            if (Session["UserNumber"] != null)
                            {
                                // uinfo is not set on postback, so it is reloaded here before use.
                                uinfo = Is.LoginInfo(Convert.ToInt32(Session["UserNumber"]));
                                userinfo.ID = userobj.GetInfoByPK(uinfo.Number).ID;
                                userinfo.Head_Img = filenameNewTumh;
                                if (userobj.UpdateInfo(userinfo))
                                {
                                    // Rebinding refreshes imgstrul so that the new avatar shows.
                                    BingPageInfo();
                                    PIC_msg.Style.Value = "display:block;";
                                    PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />上传图片成功！";
                                    PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";
                                }
                            }
                            else
                            {
                                //没登录去登录
                                Response.Redirect("/Login/");
                            }
                        }
                        else
                        {
                            PIC_msg.Style.Value = "display:block;";
                            PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />上传图片失败！";
                            PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
                        }

                    }
                    else
                    {
                        PIC_msg.Style.Value = "display:block;";
                        PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />图片大小不能超过1M！";
                        PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
                    }
                }
                else
                {
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />格式不正确，只支持.gif/.jpg/.jpeg格式类型的图片！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";

                }
            }
            else
            {
                PIC_msg.Style.Value = "display:block;";
                PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>请选择要上传的图片！";
                PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
            }




        }
        #endregion






        #region 修改信息
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            raltarex.PassComment.IsLogin Is = new raltarex.PassComment.IsLogin();
            // The member is reloaded because the first-load lookup does not carry over to this
            // postback. A missing session number converts to 0.
            uinfo = Is.LoginInfo(Convert.ToInt32(Session["UserNumber"]));
            // Only the row ID comes from storage. The three edited fields come from the form.
            userinfo.ID = userobj.GetInfoByPK(uinfo.Number).ID;
            userinfo.Pass_Name = Tb_NiCheng.Text;
            userinfo.QQ = Tb_QQ.Text;
            userinfo.Sex = RadioButtonList1.SelectedValue;
            // If the update fails, nothing is shown and the form stays as posted.
            if (userobj.UpdateInfo(userinfo))
            {
                Response.Redirect("/PassHome/Default.aspx");
            }
        }
        #endregion

    }
}
