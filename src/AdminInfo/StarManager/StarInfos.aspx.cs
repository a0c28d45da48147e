/*
 * Admin page that edits one star record or adds a new one, depending on the starid query value. A
 * positive id loads the record into the form, and saving updates it; anything else shows an empty
 * form, and saving inserts. An uploaded picture is checked, saved, shrunk to a thumbnail, and the
 * thumbnail path is parked in Session["StarImg"], which the save handler copies into the record.
 * Page_Load clears that key on first view. Outcomes of saves and uploads are shown by unhiding the
 * PIC_msg row and filling PIC_msg_Text with a coloured message.
 */
using System;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using System.IO;
using System.Data.SqlClient;
using raltarex.PassComment;

namespace raltarex.AdminInfo.StarManager
{
    /// <summary>
    /// 星球信息
    /// </summary>
    public partial class StarInfos : System.Web.UI.Page
    {
        /// <summary>
        /// -1 means "not read yet"; Starid replaces it with the parsed query value the first time
        /// it is used.
        /// </summary>
        protected int _Starid = -1;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs before Load, so no handler below executes for a session without the admin
            // marker; Redirect ends the request here.
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }

        /// <summary>
        /// Parsed lazily from ?starid. int.TryParse writes 0 for a missing or non-numeric value, so
        /// "?starid=12" gives 12 while "?starid=abc" gives 0. That 0 is cached too, because it no
        /// longer equals -1. Zero or a negative id puts the page in add mode. Being virtual, the
        /// property can be overridden by a derived page.
        /// </summary>
        protected virtual int Starid
        {
            get
            {
                if (_Starid == -1)
                {
                    int.TryParse(Request.QueryString["starid"], out _Starid);
                }
                return _Starid;
            }
            set { _Starid = value; }

        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // Filling the form only on the first GET keeps postbacks from overwriting what the
            // admin has typed.
            if (!IsPostBack)
            {
                Session.Remove("StarImg");//别的星球上传的图片不带到这里
                if (Starid > 0)
                {
                    // Records this page's own path plus its id, e.g.
                    // "/AdminInfo/StarManager/StarInfos.aspx?starid=12", under Session["accback"].
                    Session["accback"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath + "?starid=" + Starid;

                    Star_Main star = new Star_Main();
                    MStar_Main modelStar_Main = star.GetInfo(Starid);

                    // A positive id with no matching record leaves the form empty, yet saving
                    // still takes the update path with that id.
                    if (modelStar_Main != null)
                    {

                        Tb_StarTitle.Text = modelStar_Main.StarTitle;
                        Tb_Dis.Text = modelStar_Main.Dis;
                        Tb_MemberNums.Text = modelStar_Main.MemberNum.ToString();
                        Tb_BBsNum.Text = modelStar_Main.BBsNum.ToString();
                        Tb_Starorder.Text = modelStar_Main.Starorder.ToString();
                        Tb_Starcolumn.Text = modelStar_Main.Starcolumn.ToString();
                        Tb_MyNumber.Text = modelStar_Main.MyNumber.ToString();

                        ImageStarImg.ImageUrl = modelStar_Main.StarImg;

                        // Flags are stored as 1/0. Only 1 ticks a box; any other value leaves the
                        // box as the markup set it.
                        if (modelStar_Main.Ifbbsshow == 1)
                        {
                            Cb_CanSenBBs.Checked = true;
                        }

                        if (modelStar_Main.Recommend == 1)
                        {
                            Cb_Recommend.Checked = true;
                        }
                    }
                }
                else
                {
                    // Add mode has no stored picture, so the placeholder image is shown.
                    ImageStarImg.ImageUrl = "/Public/Images/starnopic.jpg";
                }
            }
        }


        /// <summary>
        /// Builds a fresh model from the controls instead of editing the loaded one, so every
        /// column the form carries is written from what is on screen. Starid &gt; 0 chooses an
        /// update by ID; otherwise the record is inserted.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (Starid > 0)
            {
                Star_Main star = new Star_Main();
                MStar_Main modelStar_Main = new MStar_Main();

                modelStar_Main.ID = Starid;
                modelStar_Main.StarTitle = Tb_StarTitle.Text;
                modelStar_Main.Dis = Tb_Dis.Text;
                // Convert.ToInt32 throws FormatException on empty or non-numeric text and
                // OverflowException beyond the Int32 range, before anything is saved.
                modelStar_Main.MemberNum = Convert.ToInt32(Tb_MemberNums.Text);
                modelStar_Main.BBsNum = Convert.ToInt32(Tb_BBsNum.Text);
                modelStar_Main.Starorder = Convert.ToInt32(Tb_Starorder.Text);
                modelStar_Main.Starcolumn = Convert.ToInt32(Tb_Starcolumn.Text);
                modelStar_Main.MyNumber = Convert.ToInt32(Tb_MyNumber.Text);

                // Only a picture uploaded during this page's life is sent; without one, StarImg is
                // left unassigned on the model.
                if (Session["StarImg"] != null)
                {
                    modelStar_Main.StarImg = Session["StarImg"].ToString();
                }

                // Unlike loading, both states are written back, so an unticked box stores 0.
                if (Cb_Recommend.Checked)
                {
                    modelStar_Main.Recommend = 1;
                }
                else
                {
                    modelStar_Main.Recommend = 0;
                }

                if (Cb_CanSenBBs.Checked)
                {
                    modelStar_Main.Ifbbsshow = 1;
                }
                else
                {
                    modelStar_Main.Ifbbsshow = 0;
                }

                // UpdateInfo reports success as a bool, whereas InsertInfo below returns a number
                // in which a positive value means success.
                if (star.UpdateInfo(modelStar_Main))
                {
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />修改成功！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";
                }
                else
                {
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />修改不成功！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                }
            }
            else
            {
                // Add mode uses the same mapping as above but sets no ID, leaving the key to the
                // insert.
                Star_Main star = new Star_Main();
                MStar_Main modelStar_Main = new MStar_Main();

                modelStar_Main.StarTitle = Tb_StarTitle.Text;
                modelStar_Main.Dis = Tb_Dis.Text;
                modelStar_Main.MemberNum = Convert.ToInt32(Tb_MemberNums.Text);
                modelStar_Main.BBsNum = Convert.ToInt32(Tb_BBsNum.Text);
                modelStar_Main.Starorder = Convert.ToInt32(Tb_Starorder.Text);
                modelStar_Main.Starcolumn = Convert.ToInt32(Tb_Starcolumn.Text);
                modelStar_Main.MyNumber = Convert.ToInt32(Tb_MyNumber.Text);

                if (Session["StarImg"] != null)
                {
                    modelStar_Main.StarImg = Session["StarImg"].ToString();
                }

                if (Cb_Recommend.Checked)
                {
                    modelStar_Main.Recommend = 1;
                }
                else
                {
                    modelStar_Main.Recommend = 0;
                }

                if (Cb_CanSenBBs.Checked)
                {
                    modelStar_Main.Ifbbsshow = 1;
                }
                else
                {
                    modelStar_Main.Ifbbsshow = 0;
                }

                // A result of 0 or less is treated as failure.
                if (star.InsertInfo(modelStar_Main) > 0)
                {
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />添加成功！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";
                }
                else
                {
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />添加不成功！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                }
            }
        }

        /// <summary>
        /// Returns to Session["accback2"] when it has been set, otherwise to the star list.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            if (Session["accback2"] != null)
            {
                Response.Redirect(Session["accback2"].ToString());
            }
            else
            {
                Response.Redirect("/AdminInfo/StarManager/Starlist.aspx");
            }
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        protected void ButtonUpStarImg_Click(object sender, EventArgs e)
        {
            // FileName is empty when no file was chosen, so that case gets its own message.
            if (!string.IsNullOrEmpty(FileUpload_StarImg.FileName))
            {
                string filename = FileUpload_StarImg.FileName;
                string fileExtension = Path.GetExtension(filename);
                int fileLength = FileUpload_StarImg.PostedFile.ContentLength;

                // Files are named by a millisecond timestamp plus the original extension; the
                // thumbnail gets the th_ prefix and goes into the Tumh folder.
                string savepath = "/UploadImg/" + DateTime.Now.ToString("yyMMddHHmmssfff") + Path.GetExtension(FileUpload_StarImg.FileName);
                string ts_savepath = "/UploadImg/Tumh/th_" + DateTime.Now.ToString("yyMMddHHmmssfff") + Path.GetExtension(FileUpload_StarImg.FileName);

                // Only these six exact spellings pass; a mixed-case extension such as ".Jpg" falls
                // through to the format error.
                if (fileExtension == ".png" || fileExtension == ".PNG" || fileExtension == ".jpg" || fileExtension == ".JPG" || fileExtension == ".jpeg" || fileExtension == ".JPEG")
                {
                    // Integer division by 1024 gives whole kilobytes. So 1,048,575 bytes (1023)
                    // passes while 1,048,576 bytes (1024) is refused, which limits uploads to
                    // anything under 1 MiB.
                    if (fileLength / 1024 < 1024)
                    {
                        // The full-size file is written first because ImageClass reads it back
                        // from disk to make the thumbnail.
                        FileUpload_StarImg.SaveAs(Server.MapPath(savepath));

                        ImageClass pic = new ImageClass(Server.MapPath(savepath));

                        // Shrinks the picture to 105 by 55 at the thumbnail path. Only on success
                        // is that path stored for btnSubmit_Click to save.
                        if (pic.GetReducedImage(105, 55, Server.MapPath(ts_savepath)))
                        {
                            Session["StarImg"] = ts_savepath;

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
                PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>请选择要上传的图片！";
                PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
            }
        }
    }
}
