/*
 * Admin editor for one news article, used both to add and to edit: a positive newsid in the query
 * string selects edit mode, anything else add mode. Page_Init turns away requests without the
 * admin session marker. Page_Load fills the form on first load and re-applies upload panel
 * visibility on every request, and btnSubmit_Click routes to the insert or update path, each of
 * which validates input, builds an MNews for the News class and redirects to the list page on
 * success. The cover upload stores its thumbnail path in Session["NewsImg"], which both submit
 * paths read through SessionImgSors.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Data.SqlClient;
using RaltaRex.BaseClass.Model;
using raltarex.PassComment;
using FredCK.FCKeditorV2;
using RaltaRex.BaseClass.BLL;

namespace raltarex.AdminInfo.NewsManager
{
    public class GetAllNews : System.Web.UI.Page
    {
        /// <summary>
        /// Control fields bound to the markup by ASP.NET; PIC_msg and PIC_msg_Text carry every
        /// status message on this page, made visible by setting the row's style to display:block.
        /// </summary>
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Tb_NewsTitle;
        protected CheckBox Cb_Recommend;
        protected DropDownList Dd_list;
        protected CheckBox Cb_Hot;
        protected TextBox Tb_DJ;
        protected CheckBox Cb_IfPic;
        protected CheckBox Cb_IfNewsPic;
        protected Panel PanelShowUpLoad;
        protected FileUpload FileUpload_Img;
        protected Button UpPicNewsButten;
        protected Panel PanelShowUpLoadNewsInfo;
        protected FileUpload FileUpload_NewsImg;
        protected Button Button1;
        protected FCKeditor FCKeditorForNews;
        protected HtmlTableRow PIC_msg;
        protected HtmlGenericControl PIC_msg_Text;
        protected Button btnSubmit;
        protected Button btnCancel;
        protected ValidationSummary ValidationSummary1;
        protected Literal ltlTip;

        /// <summary>
        /// Runs before Page_Load and the click handlers, so a request without the admin marker is
        /// redirected before any form data is read or saved.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["enter"] == null || Session["enter"].ToString() != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }

        /// <summary>
        /// -1 means the query string has not been read yet; after the first read the field keeps
        /// the parsed result.
        /// </summary>
        protected int _Newsid = -1;
        protected virtual int Newsid
        {
            get
            {
                if (_Newsid == -1)
                {
                    // int.TryParse writes 0 when parsing fails, so ?newsid=12 gives 12, while a
                    // missing or non-numeric value such as ?newsid=abc gives 0 (add mode) and is
                    // not parsed again.
                    int.TryParse(Request.QueryString["newsid"], out _Newsid);
                }
                return _Newsid;
            }
            set { _Newsid = value; }
        }

        /// <summary>
        /// Empty string means no cover thumbnail has been uploaded in this session.
        /// </summary>
        protected string _SessionImgSors = string.Empty;
        protected virtual string SessionImgSors
        {
            get
            {
                // Each read copies Session["NewsImg"] into the field while that key exists, so a
                // value assigned through the setter is replaced on the next read unless the
                // session key is absent.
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
            // The form is loaded only on the first request; on postbacks view state keeps the
            // admin's edits, and reloading from the database here would overwrite them before the
            // click handler reads them.
            if (!IsPostBack)
            {
                GetNewsOneInfo(Newsid);
                if (Newsid > 0)
                {
                    // Button caption shows the mode: edit when Newsid is positive, add otherwise.
                    btnSubmit.Text = "修改";
                }
                else
                {
                    btnSubmit.Text = "添加";
                }
            }

            // Runs on every request so the two upload panels follow the checkbox states just
            // posted back.
            OnOrOffPic();
            OnOrOffPicNews();
        }

        /// <summary>
        /// Copies record id into the form. An id of 0 or less, or one for which GetInfo returns
        /// null, leaves the form blank.
        /// </summary>
        protected void GetNewsOneInfo(int id)
        {
            if (id > 0)
            {
                News newss = new News();
                MNews news = newss.GetInfo(id);
                if (news != null)
                {
                    Tb_NewsTitle.Text = news.NewsTitle;
                    Dd_list.SelectedValue = news.NewsColumn;
                    // Check boxes are only ever set to checked here; a value other than 1 leaves
                    // the box as it was.
                    if (news.Recommend == 1)
                    {
                        Cb_Recommend.Checked = true;
                    }
                    if (news.Hot == 1)
                    {
                        Cb_Hot.Checked = true;
                    }
                    Tb_DJ.Text = news.DJ.ToString();
                    FCKeditorForNews.Value = news.NewsNr;
                }
            }
        }
        protected void OnOrOffPic()
        {
            // The cover upload panel is shown only while Cb_IfPic is checked.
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
            // The inline image upload panel is shown only while Cb_IfNewsPic is checked.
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
            // Newsid is evaluated again on this postback: a positive value updates that record, 0
            // or less inserts a new one.
            if (Newsid > 0)
            {
                Dif_newsallinfo(Newsid);
            }
            else
            {
                Add_newsallinfo();
            }
        }
        /// <summary>
        /// Insert path. Checks run in this order: title length 1 to 30, then the cover thumbnail
        /// when Cb_IfPic is checked, then body length over 5; the first failing check writes its
        /// message into PIC_msg_Text and nothing is saved.
        /// </summary>
        private void Add_newsallinfo()
        {
            MNews news = new MNews();
            News newsInfo = new News();

            if (Cb_IfPic.Checked)
            {
                // Length counts UTF-16 characters: an empty title fails, 30 characters pass, 31
                // fail.
                if (Tb_NewsTitle.Text.Length > 0 && Tb_NewsTitle.Text.Length <= 30)
                {
                    news.NewsTitle = Tb_NewsTitle.Text;
                    news.NewsColumn = Dd_list.SelectedValue;

                    // Session["NewsImg"] is not removed in this page, so a cover uploaded earlier
                    // in the same session still satisfies this check.
                    if (SessionImgSors != string.Empty)
                    {
                        news.NewsImage = SessionImgSors;
                        // The editor value includes its HTML, so markup alone counts toward the
                        // limit: "<p></p>" is 7 characters and passes.
                        if (FCKeditorForNews.Value.Length > 5)
                        {
                            news.NewsNr = FCKeditorForNews.Value;
                            // Flags are only raised to 1 here; an unchecked box leaves the value
                            // MNews starts with.
                            if (Cb_Hot.Checked)
                            {
                                news.Hot = 1;
                            }
                            if (Cb_Recommend.Checked)
                            {
                                news.Recommend = 1;
                            }
                            // For example "" or "abc" stores 0, "-5" stores -5.
                            news.DJ = int.TryParse(Tb_DJ.Text, out int dj) ? dj : 0;//点击数没填或不是数字时记 0

                            // A result above 0 counts as success. Response.Redirect ends the
                            // response, so the list page is what the admin sees next rather than
                            // the success message set just before.
                            if (newsInfo.InsertInfo(news) > 0)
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
                // Same checks as the cover branch minus the image step; NewsImage is never
                // assigned on this path.
                if (Tb_NewsTitle.Text.Length > 0 && Tb_NewsTitle.Text.Length <= 30)
                {
                    news.NewsTitle = Tb_NewsTitle.Text;
                    news.NewsColumn = Dd_list.SelectedValue;
                    if (FCKeditorForNews.Value.Length > 5)
                    {
                        news.NewsNr = FCKeditorForNews.Value;
                        if (Cb_Hot.Checked)
                        {
                            news.Hot = 1;
                        }
                        if (Cb_Recommend.Checked)
                        {
                            news.Recommend = 1;
                        }
                        news.DJ = int.TryParse(Tb_DJ.Text, out int dj) ? dj : 0;//点击数没填或不是数字时记 0

                        if (newsInfo.InsertInfo(news) > 0)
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
        /// <summary>
        /// Update path with the same check order as Add_newsallinfo. It sets news.ID so UpdateInfo
        /// targets record id, writes Hot and Recommend as explicit 0 or 1 so that unchecking a box
        /// clears the stored flag, and stamps ModifyTime.
        /// </summary>
        private void Dif_newsallinfo(int id)
        {
            MNews news = new MNews();
            News newsInfo = new News();
            news.ID = id;
            if (Cb_IfPic.Checked)
            {
                if (Tb_NewsTitle.Text.Length > 0 && Tb_NewsTitle.Text.Length <= 30)
                {
                    news.NewsTitle = Tb_NewsTitle.Text;
                    news.NewsColumn = Dd_list.SelectedValue;

                    // The cover thumbnail is required again on every update when Cb_IfPic is
                    // checked, not only when the cover changes.
                    if (SessionImgSors != string.Empty)
                    {
                        news.NewsImage = SessionImgSors;
                        if (FCKeditorForNews.Value.Length > 5)
                        {
                            news.NewsNr = FCKeditorForNews.Value;
                            if (Cb_Hot.Checked)
                            {
                                news.Hot = 1;
                            }
                            else
                            {
                                news.Hot = 0;
                            }
                            if (Cb_Recommend.Checked)
                            {
                                news.Recommend = 1;
                            }
                            else
                            {
                                news.Recommend = 0;
                            }
                            news.DJ = int.TryParse(Tb_DJ.Text, out int dj) ? dj : 0;//点击数没填或不是数字时记 0
                            // DateTime.Now.ToString() formats with the server's current culture,
                            // so the stored text follows that setting.
                            news.ModifyTime = DateTime.Now.ToString();

                            // UpdateInfo reports success as a bool, unlike InsertInfo's numeric
                            // result; on true the redirect ends the response.
                            if (newsInfo.UpdateInfo(news))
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
                // Without Cb_IfPic the update leaves NewsImage unassigned on the model passed to
                // UpdateInfo.
                if (Tb_NewsTitle.Text.Length > 0 && Tb_NewsTitle.Text.Length <= 30)
                { 
                    news.NewsTitle = Tb_NewsTitle.Text;
                    news.NewsColumn = Dd_list.SelectedValue;

                    if (FCKeditorForNews.Value.Length > 5)
                    {
                        news.NewsNr = FCKeditorForNews.Value;
                        if (Cb_Hot.Checked)
                        {
                            news.Hot = 1;
                        }
                        else
                        {
                            news.Hot = 0;
                        }
                        if (Cb_Recommend.Checked)
                        {
                            news.Recommend = 1;
                        }
                        else
                        {
                            news.Recommend = 0;
                        }
                        news.DJ = int.TryParse(Tb_DJ.Text, out int dj) ? dj : 0;//点击数没填或不是数字时记 0
                        news.ModifyTime = DateTime.Now.ToString();

                        if (newsInfo.UpdateInfo(news))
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
                            // The error message still renders in this response; the browser
                            // follows the header afterwards.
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
        protected void btnCancel_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Cover image upload: validates the chosen file, saves it under /UploadNewimg/, writes a
        /// 120x120 thumbnail under /UploadNewimg/Tumh/ and puts the thumbnail path in
        /// Session["NewsImg"] for the submit paths to use.
        /// </summary>
        protected void UpPicNewsButten_Click(object sender, EventArgs e)
        {
            // An empty FileName means no file was chosen in FileUpload_Img.
            if (!string.IsNullOrEmpty(FileUpload_Img.FileName))
            {
                string filename = FileUpload_Img.FileName;
                string fileType = System.IO.Path.GetExtension(filename);     //上传图片的扩展名
                int fileLengh = FileUpload_Img.PostedFile.ContentLength;      //上传图片的大小
                // yyMMddHHmmssfff yields a 15-digit millisecond timestamp as the file name, with
                // the uploaded extension kept.
                string NewsImg = "/UploadNewimg/" + DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_Img.FileName);     //原始图片上传位置和时间名
                string NewsImgTumbsmall = "/UploadNewimg/Tumh/th_" + DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_Img.FileName);      //缩略图上传位置和时间名
                // Exact-case comparison, so only these six spellings pass; for example ".Jpg" and
                // ".gif" are rejected.
                if (fileType == ".png" || fileType == ".PNG" || fileType == ".jpg" || fileType == ".JPG" || fileType == ".jpeg" || fileType == ".JPEG")
                {
                    // Integer division: 1,048,575 bytes gives 1023 and is accepted, 1,048,576
                    // bytes gives 1024 and is rejected, so the limit is just under 1 MiB.
                    if ((fileLengh / 1024) < 1024)
                    {
                        // The original must be on disk before ImageClass is built, since it is
                        // opened from this mapped path.
                        FileUpload_Img.SaveAs(Server.MapPath(NewsImg));
                        ImageClass ic = new ImageClass(Server.MapPath(NewsImg));  //图片缩放图片处理类
                        // Only on a successful thumbnail is anything recorded; on failure the
                        // saved original remains on disk and the session is left unchanged.
                        if (ic.GetReducedImage(120, 120, Server.MapPath(NewsImgTumbsmall))) //生成缩略图
                        {
                            // This session key is what SessionImgSors reads, which ties the upload
                            // to a later submit in the same session.
                            Session["NewsImg"] = NewsImgTumbsmall;
                            this.PIC_msg.Style.Value = "display:block;";
                            this.PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />上传图片成功！";
                            this.PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";
                        }
                        else
                        {
                            this.PIC_msg.Style.Value = "display:block;";
                            this.PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />上传图片失败！";
                            this.PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
                        }

                    }
                    else
                    {
                        this.PIC_msg.Style.Value = "display:block;";
                        this.PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />图片大小不能超过1M！";
                        this.PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
                    }
                }
                else
                {
                    this.PIC_msg.Style.Value = "display:block;";
                    this.PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />格式不正确，只支持.gif/.jpg/.jpeg格式类型的图片！";
                    this.PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                }
            }
            else
            {
                this.PIC_msg.Style.Value = "display:block;";
                this.PIC_msg_Text.InnerText = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>请选择要上传的图片！";
                this.PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
            }
        }
        /// <summary>
        /// Inline image upload: applies the same name, extension and size checks as the cover
        /// upload, saves the file under /UploadNewimg/ without a thumbnail, and inserts an img tag
        /// for it into the editor content.
        /// </summary>
        protected void UpPicNewsForMoreButten_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(FileUpload_NewsImg.FileName))
            {
                string filename = FileUpload_NewsImg.FileName;
                string fileType = System.IO.Path.GetExtension(filename);     //上传图片的扩展名
                int fileLengh = FileUpload_NewsImg.PostedFile.ContentLength;      //上传图片的大小
                string NewsImg = "/UploadNewimg/" + DateTime.Now.ToString("yyMMddHHmmssfff") + System.IO.Path.GetExtension(FileUpload_NewsImg.FileName);     //原始图片上传位置和时间名
                if (fileType == ".png" || fileType == ".PNG" || fileType == ".jpg" || fileType == ".JPG" || fileType == ".jpeg" || fileType == ".JPEG")
                {
                    if ((fileLengh / 1024) < 1024)
                    {
                        // The saved file's site-relative path is used directly as the img src
                        // below.
                        FileUpload_NewsImg.SaveAs(Server.MapPath(NewsImg));
                        ImageClass ic = new ImageClass(Server.MapPath(NewsImg));  //图片缩放图片处理类
                        string ContentImage = "<img src='" + NewsImg + "' alt=''/>";
                        // Insert(0, ...) places the image ahead of existing content: "<p>x</p>"
                        // becomes the img tag followed by "<p>x</p>".
                        ContentImage = FCKeditorForNews.Value.Insert(0, ContentImage);
                        this.PIC_msg.Style.Value = "display:block;";
                        this.PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />插入图片成功！";
                        this.PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";
                        // The editor's value is only changed on the page; the article is saved
                        // only when btnSubmit is clicked.
                        FCKeditorForNews.Value = ContentImage;
                    }
                    else
                    {
                        this.PIC_msg.Style.Value = "display:block;";
                        this.PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />图片大小不能超过1M！";
                        this.PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
                    }
                }
                else
                {
                    this.PIC_msg.Style.Value = "display:block;";
                    this.PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />格式不正确，只支持.gif/.jpg/.jpeg格式类型的图片！";
                    this.PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                }
            }
            else
            {
                this.PIC_msg.Style.Value = "display:block;";
                this.PIC_msg_Text.InnerText = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>请选择要上传的图片！";
                this.PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
            }
        }
    }
}
