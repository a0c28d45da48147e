/*
 * Serves one admin form that creates a news item, or edits one when the query string has a
 * positive newsid. The first GET loads the stored item into the controls and labels the submit
 * button. Every request then shows or hides the two upload panels according to their checkboxes.
 * Submit calls Dif_newsallinfo for an existing id and Add_newsallinfo otherwise; both validate the
 * form, fill an MNews, call the News BLL and redirect to AllNews.aspx on success. The cover upload
 * saves an image plus a 120x120 reduced copy and keeps the copy's path in Session["NewsImg"],
 * which SessionImgSors reads back; the second upload puts an img tag at the start of the editor
 * content.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.BLL;
using raltarex.PassComment; 

namespace raltarex.AdminInfo.NewsManager
{
    public partial class GetwowoNews : System.Web.UI.Page
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            // This runs before Page_Load and before the button handlers. Without the session
            // marker, none of the save or upload code is reached.
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }


        protected int _Newsid = -1;
        protected virtual int Newsid
        {
            get
            {
                // A missing or non-numeric newsid parses to 0, which stays cached because it is
                // not -1, so the page acts as an add form. On postback the same query string is
                // still present, so an edit keeps its id.
                if (_Newsid == -1) //如果没定义的话
                {
                    Int32.TryParse(Request.QueryString["newsid"], out _Newsid);
                }

                return _Newsid;
            }

            set { _Newsid = value; }
        }

        protected string _SessionImgSors = string.Empty;
        /// <summary>
        /// Re-reads Session["NewsImg"] on every get and copies it into the field. A value given
        /// through the setter is replaced whenever the session holds a path. With no session entry,
        /// the last field value is returned, which is empty by default.
        /// </summary>
        protected virtual string SessionImgSors
        {
            get
            {
                
                    if (Session["NewsImg"] != null)
                    {
                        _SessionImgSors = Session["NewsImg"].ToString();
                    }
             

               
                return _SessionImgSors;
            }

            set { _SessionImgSors = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are filled only on the first GET. On postbacks the posted values must
            // stand, and reloading here would overwrite the admin's edits.
            if (!IsPostBack)
            {
                GetNewsOneInfo(Newsid);


                if (Newsid > 0)
                {
                    btnSubmit.Text = "修改";
                }
                else
                {
                    btnSubmit.Text = "添加";
                }
            }

            // Called on every request, postbacks included, so panel visibility follows the
            // checkbox state posted with the form.
            OnOrOffPic();
            OnOrOffPicNews();

            
        }


        protected void GetNewsOneInfo(int id)
        {
            // An id of 0 or less, or an id for which the BLL returns no model, leaves the controls
            // at their markup defaults.
            if (id > 0)
            {
                News newsBll = new News();
                MNews model = newsBll.GetInfo(id);
                if (model != null)
                {
                    Tb_NewsTitle.Text = model.NewsTitle;
                    // Setting SelectedValue to a value that is not among Dd_list's items throws
                    // ArgumentOutOfRangeException.
                    Dd_list.SelectedValue = model.NewsColumn;

                    // The checkboxes are only switched on here. A stored 0 leaves them as the
                    // markup set them.
                    if (model.Recommend == 1)
                    {
                        Cb_Recommend.Checked = true;
                    }

                    if (model.Hot == 1)
                    {
                        Cb_Hot.Checked = true;
                    }

                    Tb_DJ.Text = model.DJ.ToString();


                    FCKeditorForNews.Value = model.NewsNr;
                }
            }

        }

        //on show upload image
        protected void OnOrOffPic()
        {
            if (Cb_IfPic.Checked)
            {
                PanelShowUpLoad.Visible = true;
            }
            else
            {
                PanelShowUpLoad.Visible = false;
            }

        }

        protected void OnOrOffPicNews()
        {
            if (Cb_IfNewsPic.Checked)
            {
                PanelShowUpLoadNewsInfo.Visible = true;
            }
            else
            {
                PanelShowUpLoadNewsInfo.Visible = false;
            }
        }


        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Newsid comes from the query string, which is still present when an edit page posts
            // back. The same URL therefore decides between update and insert.
            if (Newsid > 0)
            {
                Dif_newsallinfo(Newsid);
            }
            else
            {
                Add_newsallinfo();
            }
        }



        #region 添加新闻信息--Add_newsallinfo
        /// <summary>
        /// The checks run in this order and stop at the first failure, each showing its own
        /// message: title length, then an uploaded image path in the session (only when Cb_IfPic is
        /// checked), then content length, then the insert result.
        /// </summary>
        private void Add_newsallinfo()
        {
            MNews model = new MNews();
            News NewsBll = new News();

            if (Cb_IfPic.Checked)
            {

                // The title must be 1 to 30 characters long: 30 passes, while 31 characters or an
                // empty title are rejected.
                if (Tb_NewsTitle.Text.Length > 0 && Tb_NewsTitle.Text.Length <= 30)
                {
                    model.NewsTitle = Tb_NewsTitle.Text;
                    model.NewsColumn = Dd_list.SelectedValue;
                    // This needs a successful UpPicNewsButten_Click earlier in the same session;
                    // the reduced-image path from that upload becomes NewsImage.
                    if (SessionImgSors != string.Empty)
                    {
                        model.NewsImage = SessionImgSors;

                        // The length counts the editor's HTML, not the visible text. For example,
                        // Hello (5 characters) fails, while an empty <p></p> (7 characters)
                        // passes.
                        if (FCKeditorForNews.Value.Length > 5)
                        {
                            model.NewsNr = FCKeditorForNews.Value;

                            // Hot and Recommend are only ever set to 1 here. Unchecked boxes leave
                            // whatever values MNews starts with.
                            if (Cb_Hot.Checked)
                            {
                                model.Hot = 1;
                            }

                            if (Cb_Recommend.Checked)
                            {
                                model.Recommend = 1;
                            }

                            model.DJ = int.TryParse(Tb_DJ.Text, out int dj) ? dj : 0;//点击数没填或不是数字时记 0


                            if (NewsBll.InsertInfo(model) > 0)
                            {

                                PIC_msg.Style.Value = "display:block;";
                                PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />发布文章成功！";
                                PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";

                                // Redirect(url) ends the current response. The admin therefore
                                // sees the list page, not the success message styled just above.
                                Response.Redirect("/AdminInfo/NewsManager/AllNews.aspx");
                            }
                            else
                            {
                                PIC_msg.Style.Value = "display:block;";
                                PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />发布文章失败！";
                                PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                            }
                        }
                        else
                        {
                            PIC_msg.Style.Value = "display:block;";
                            PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />文章内容没有填写，最低大于5字符！";
                            PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                        }
                    }
                    else
                    {
                        PIC_msg.Style.Value = "display:block;";
                        PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />你还没有上传图片！";
                        PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                    }


                }
                else
                {
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />文章标题在1-30个字符之间！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                }
               
            }
            else
            {


                // Same checks as the picture branch, minus the image step. NewsImage is never set
                // on the model here.
                if (Tb_NewsTitle.Text.Length > 0 && Tb_NewsTitle.Text.Length <= 30)
                {
                    model.NewsTitle = Tb_NewsTitle.Text;
                    model.NewsColumn = Dd_list.SelectedValue;


                    if (FCKeditorForNews.Value.Length > 5)
                    {
                        model.NewsNr = FCKeditorForNews.Value;

                        if (Cb_Hot.Checked)
                        {
                            model.Hot = 1;
                        }

                        if (Cb_Recommend.Checked)
                        {
                            model.Recommend = 1;
                        }

                        model.DJ = int.TryParse(Tb_DJ.Text, out int dj) ? dj : 0;//点击数没填或不是数字时记 0


                        if (NewsBll.InsertInfo(model) > 0)
                        {

                            PIC_msg.Style.Value = "display:block;";
                            PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />发布文章成功！";
                            PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";

                            Response.Redirect("/AdminInfo/NewsManager/AllNews.aspx");
                        }
                        else
                        {
                            PIC_msg.Style.Value = "display:block;";
                            PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />发布文章失败！";
                            PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                        }
                    }
                    else
                    {
                        PIC_msg.Style.Value = "display:block;";
                        PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />文章内容没有填写，最低大于5字符！";
                        PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                    }
                 


                }
                else
                {
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />文章标题在1-30个字符之间！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                }
                

            }

        }
        #endregion

        #region 修改【Dif_newsallinfo】
        /// <summary>
        /// Follows Add_newsallinfo with the same checks in the same order. It also sends the id,
        /// clears Hot and Recommend when they are unchecked, stamps ModifyTime, and calls
        /// UpdateInfo, which reports success as a bool.
        /// </summary>
        private void Dif_newsallinfo(int id)
        {
            MNews model = new MNews();
            News NewsBll = new News();

            model.ID = id;


            if (Cb_IfPic.Checked)
            {

                if (Tb_NewsTitle.Text.Length > 0 && Tb_NewsTitle.Text.Length <= 30)
                {
                    model.NewsTitle = Tb_NewsTitle.Text;
                    model.NewsColumn = Dd_list.SelectedValue;
                    if (SessionImgSors != string.Empty)
                    {
                        model.NewsImage = SessionImgSors;

                        if (FCKeditorForNews.Value.Length > 5)
                        {
                            model.NewsNr = FCKeditorForNews.Value;

                            // Unlike the add path, both states are written here, so unchecking a
                            // box while editing clears the stored flag.
                            if (Cb_Hot.Checked)
                            {
                                model.Hot = 1;
                            }
                            else
                            {
                                model.Hot = 0;
                            }

                            if (Cb_Recommend.Checked)
                            {
                                model.Recommend = 1;
                            }
                            else
                            {
                                model.Recommend = 0;
                            }

                            model.DJ = int.TryParse(Tb_DJ.Text, out int dj) ? dj : 0;//点击数没填或不是数字时记 0

                            // DateTime.Now.ToString() uses the server's current culture, so the
                            // stored text format depends on that setting.
                            model.ModifyTime = DateTime.Now.ToString();

                            if (NewsBll.UpdateInfo(model))
                            {
                                PIC_msg.Style.Value = "display:block;";
                                PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />修改成功!";
                                PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";

                                Response.Redirect("/AdminInfo/NewsManager/AllNews.aspx");
                            }
                            else
                            {
                                PIC_msg.Style.Value = "display:block;";
                                PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />发布文章失败！";
                                PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                            }
                        }
                        else
                        {
                            PIC_msg.Style.Value = "display:block;";
                            PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />文章内容没有填写，最低大于5字符！";
                            PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                        }
                    }
                    else
                    {
                        PIC_msg.Style.Value = "display:block;";
                        PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />你还没有上传图片！";
                        PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                    }


                }
                else
                {
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />文章标题在1-30个字符之间！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                }

            }
            else
            {


                // There is no image step in this branch, so NewsImage is left unset on the model
                // sent to UpdateInfo.
                if (Tb_NewsTitle.Text.Length > 0 && Tb_NewsTitle.Text.Length <= 30)
                {
                    model.NewsTitle = Tb_NewsTitle.Text;
                    model.NewsColumn = Dd_list.SelectedValue;


                    if (FCKeditorForNews.Value.Length > 5)
                    {
                        model.NewsNr = FCKeditorForNews.Value;

                        if (Cb_Hot.Checked)
                        {
                            model.Hot = 1;
                        }
                        else
                        {
                            model.Hot = 0;
                        }

                        if (Cb_Recommend.Checked)
                        {
                            model.Recommend = 1;
                        }
                        else
                        {
                            model.Recommend = 0;
                        }

                        model.DJ = int.TryParse(Tb_DJ.Text, out int dj) ? dj : 0;//点击数没填或不是数字时记 0

                        model.ModifyTime = DateTime.Now.ToString();

                        if (NewsBll.UpdateInfo(model))
                        {
                            PIC_msg.Style.Value = "display:block;";
                            PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />修改成功!";
                            PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";

                            Response.Redirect("/AdminInfo/NewsManager/AllNews.aspx");
                        }
                        else
                        {
                            PIC_msg.Style.Value = "display:block;";
                            PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />发布文章失败！";
                            PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";

                            // Only this failure path adds the refresh. A failed update in the
                            // picture branch leaves the admin on the form.
                            Response.AddHeader("Refresh", "5;url=/AdminInfo/NewsManager/AllNews.aspx");//提示5秒后回到列表
                        } 
                    }
                    else
                    {
                        PIC_msg.Style.Value = "display:block;";
                        PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />文章内容没有填写，最低大于5字符！";
                        PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                    }



                }
                else
                {
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />文章标题在1-30个字符之间！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                }

            }
        }
        #endregion 


        protected void btnCancel_Click(object sender, EventArgs e)
        {

        }

        //on show upload Image
        protected void UpPicNewsButten_Click(object sender, EventArgs e)
        {
            // A file must be chosen first. Then the extension check, the size check, the save and
            // the reduction run in that order, and each failure shows its own message.
            if (!string.IsNullOrEmpty(FileUpload_Img.FileName))
            {
                string name = FileUpload_Img.FileName;

                string fileEXname = Path.GetExtension(name);//取文件后缀

                int filesize = FileUpload_Img.PostedFile.ContentLength;

                // The name is the current time to the millisecond (15 digits from yyMMddHHmmssfff)
                // plus the original extension. The reduced copy uses the same pattern under Tumh
                // with a th_ prefix.
                string ImgPathAdress = "/UploadNewimg/" + System.DateTime.Now.ToString("yyMMddHHmmssfff") + Path.GetExtension(FileUpload_Img.FileName);

                string ImgPathAdressxs = "/UploadNewimg/Tumh/th_" + System.DateTime.Now.ToString("yyMMddHHmmssfff") + Path.GetExtension(FileUpload_Img.FileName);


                // The comparison is exact: only all-lower or all-upper .png, .jpg and .jpeg pass,
                // so .Jpg or .jpG is rejected.
                if (fileEXname == ".png" || fileEXname == ".PNG" || fileEXname == ".jpg" || fileEXname == ".JPG" || fileEXname == ".jpeg" || fileEXname == ".JPEG")
                {
                    // This uses integer division into KB. For example, 1,048,575 bytes gives 1023
                    // and passes, while 1,048,576 bytes gives 1024 and is rejected.
                    if (filesize / 1024 < 1024)
                    {
                        // The full-size file is written first because ImageClass is built from the
                        // saved path. The file stays on disk even if the reduction fails.
                        FileUpload_Img.SaveAs(Server.MapPath(ImgPathAdress));

                        ImageClass ic = new ImageClass(Server.MapPath(ImgPathAdress));


                        // The 120x120 copy's path, not the original's, goes into
                        // Session["NewsImg"], and only when the copy is written. Both save methods
                        // read it through SessionImgSors.
                        if (ic.GetReducedImage(120, 120, Server.MapPath(ImgPathAdressxs)))
                        {

                            Session["NewsImg"] = ImgPathAdressxs;

                            PIC_msg.Style.Value = "display:block;";
                            PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />上传图片成功！";
                            PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";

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
                PIC_msg_Text.InnerText = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>请选择要上传的图片！";
                PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
            }

        }

        //添加图片
        protected void UpPicNewsForMoreButten_Click(object sender, EventArgs e)
        {
            // Uses the same file, extension and size checks as the cover upload. The difference is
            // that the saved image goes into the editor content instead of the session.
            if (!string.IsNullOrEmpty(FileUpload_NewsImg.FileName))
            {
                string name = FileUpload_NewsImg.FileName;

                string fileEXname = Path.GetExtension(name);//取文件后缀

                int filesize = FileUpload_NewsImg.PostedFile.ContentLength;

                // Only a full-size file is saved here; no reduced copy is made.
                string ImgPathAdress = "/UploadNewimg/" + System.DateTime.Now.ToString("yyMMddHHmmssfff") + Path.GetExtension(FileUpload_NewsImg.FileName);


                if (fileEXname == ".png" || fileEXname == ".PNG" || fileEXname == ".jpg" || fileEXname == ".JPG" || fileEXname == ".jpeg" || fileEXname == ".JPEG")
                {
                    if (filesize / 1024 < 1024)
                    {
                        FileUpload_NewsImg.SaveAs(Server.MapPath(ImgPathAdress));

                        ImageClass ic = new ImageClass(Server.MapPath(ImgPathAdress));


                        string Imgstr = "<img src='" + ImgPathAdress + "' alt=''/>";



                        // Insert returns a new string with the tag at position 0. Each inserted
                        // image therefore lands at the very start of the content, ahead of earlier
                        // ones, and the editor only gets the new string further down.
                        Imgstr = FCKeditorForNews.Value.Insert(0, Imgstr);




                        PIC_msg.Style.Value = "display:block;";
                        PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />插入图片成功！";
                        PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";
                        FCKeditorForNews.Value = Imgstr;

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
                PIC_msg_Text.InnerText = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>请选择要上传的图片！";
                PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
            }

        }
 


    }
}
