/*
 * Admin edit page for one game record, chosen by the "starid" query value. Page_Init sends the
 * request to /Admin/ when the session entry "enter" does not compare equal to the marker string.
 * The first load fills the form from the GameInfo business object. The upload button saves an
 * image and a 110x60 thumbnail and keeps the thumbnail path in session "GameImg". Submit reloads
 * the record, applies the form values and that session path, and writes it back. Cancel goes to
 * the path in session "accback2", which the list pages set when they delete, or else to the game
 * list.
 */
#region 引用命名空间

using System;
using System.IO;
using System.Web;

#endregion


namespace raltarex.AdminInfo.StarManager
{
    public class GameInfos : System.Web.UI.Page
    {
        #region 页面控件
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox Tb_StarTitle;
        protected System.Web.UI.WebControls.Label Lb_Type;
        protected System.Web.UI.WebControls.Image ImageStarImg;
        protected System.Web.UI.WebControls.Label Lb_GameVersion;
        protected System.Web.UI.WebControls.Label Lb_GameDper;
        protected System.Web.UI.WebControls.TextBox tb_H;
        protected System.Web.UI.WebControls.TextBox tb_W;
        protected System.Web.UI.WebControls.FileUpload FileUpload_StarImg;
        protected System.Web.UI.WebControls.Button ButtonUpStarImg;
        protected System.Web.UI.WebControls.TextBox Tb_Dis;
        protected System.Web.UI.HtmlControls.HtmlTableRow PIC_msg;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PIC_msg_Text;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.Literal ltlTip;
        #endregion
        #region 页面属性定义 变量
        /// <summary>
        /// -1 marks "not parsed yet". After Gameid runs, it holds the parsed id, or 0 when parsing
        /// failed.
        /// </summary>
        protected int _Gameid = -1;
        /// <summary>
        /// Turns a game's UserNumber into the developer name shown in Lb_GameDper.
        /// </summary>
        protected PassComment.PublicAcc pa = new PassComment.PublicAcc();
        #endregion
        #region 载入页面事件
        protected void Page_Init(object sender, EventArgs e)
        {
            //判断用户权限
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
        /// <summary>
        /// 页面ID
        /// </summary>
        protected virtual int Gameid
        {
            get
            {
                // Parses only once per request. A missing or non-numeric "starid" (e.g.
                // "?starid=abc") makes TryParse store 0, and since 0 is not -1 that result is kept
                // rather than parsed again.
                if (_Gameid == -1)
                {
                    int.TryParse(Request.QueryString["starid"], out _Gameid);
                }
                return _Gameid;
            }
            set { _Gameid = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            //如果页面是第一次载入
            if (!IsPostBack)
            {
                // Cleared only on first load, so an image uploaded on a postback of this page
                // survives until Submit reads it.
                Session.Remove("GameImg");//别的游戏上传的图片不带到这里
                //如果传值不为空
                if (Gameid > 0)
                {
                    //将当前页面添加到SESSION以返回上一个页面
                    Session["accback"] = HttpContext.Current.Request.Url.AbsolutePath + "?starid=" + Gameid;
                    // A null result means no game has this id. The controls then keep whatever the
                    // markup gave them.
                    RaltaRex.BaseClass.BLL.GameInfo game = new RaltaRex.BaseClass.BLL.GameInfo();
                    RaltaRex.BaseClass.Model.MGameInfo gameModel = game.GetInfo(Gameid);
                    if (gameModel != null)//如果不为空
                    {
                        Tb_StarTitle.Text = gameModel.GameName;
                        Tb_Dis.Text = gameModel.GameAbout;
                        tb_W.Text = gameModel.GameWidth.ToString();
                        tb_H.Text = gameModel.GameHight.ToString();
                        // Concatenating with "" yields the text form of the version, or an empty
                        // string when it is null.
                        Lb_GameVersion.Text = gameModel.GameVersion +"";
                        // ?? "" keeps the label empty instead of null when no name is found for
                        // the user number.
                        Lb_GameDper.Text = pa.GetName(gameModel.UserNumber) ?? "";
                        Lb_Type.Text = gameModel.GameType ?? "";
                        ImageStarImg.ImageUrl = gameModel.GamePic;
                    }
                }
                else
                {
                    // The placeholder picture is set only for a non-positive id. A positive id
                    // with no matching record sets no image.
                    ImageStarImg.ImageUrl = "/Public/Images/starnopic.jpg";
                }
            }
        }
        #endregion
        #region 提交信息
        /// <summary>
        /// The existence check and the edit each call GetInfo. Editing the loaded model, rather
        /// than a new one, keeps fields that are not on this form at their stored values.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            
            //如果传值不为空，且有这个游戏
            if (Gameid > 0 && new RaltaRex.BaseClass.BLL.GameInfo().GetInfo(Gameid) != null)
            {
                RaltaRex.BaseClass.BLL.GameInfo game = new RaltaRex.BaseClass.BLL.GameInfo();
                RaltaRex.BaseClass.Model.MGameInfo gameModel = game.GetInfo(Gameid);
                gameModel.GameName = Tb_StarTitle.Text;
                gameModel.GameAbout = Tb_Dis.Text;
                // Convert.ToInt32 throws FormatException for empty or non-numeric height or width
                // text, so the handler stops before any update.
                gameModel.GameHight = Convert.ToInt32(tb_H.Text);
                gameModel.GameWidth = Convert.ToInt32(tb_W.Text);
                // The picture changes only after a successful upload since this page's first load.
                // Otherwise the stored GamePic is kept.
                if (Session["GameImg"] != null)
                {
                    gameModel.GamePic = Session["GameImg"].ToString(); 
                }
                // UpdateInfo reports success as a bool, which picks between the green success box
                // and the red failure box.
                if (game.UpdateInfo(gameModel))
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
                PIC_msg.Style.Value = "display:block;";
                PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />没有获取到游戏信息无法修改！";
                PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
            }
        }
        #endregion

        #region 指定回调
        /// <summary>
        /// 返回按钮事件，返回访问当前页面之前的页面
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // "accback2" is written by the game and star list pages when they handle a delete.
            // Without it, Cancel falls back to the game list.
            if (Session["accback2"] != null)
            {
                Response.Redirect(Session["accback2"].ToString());
            }
            else
            {
                Response.Redirect("/AdminInfo/StarManager/PassGamelist.aspx");
            }
        }
        #endregion
        #region 更改图片
        protected void ButtonUpStarImg_Click(object sender, EventArgs e)
        {
            // HasFile is false when no file was chosen or the posted file is empty.
            if (FileUpload_StarImg.HasFile)
            {
                //取出选择的文件的文件名
                string filename = FileUpload_StarImg.FileName;

                //取出扩展名
                string extname = Path.GetExtension(filename);

                //获得文件的字节长度
                int length = FileUpload_StarImg.PostedFile.ContentLength;

                //原图保存路径
                string fullpathfile = "/UploadGameImg/" + DateTime.Now.ToString("yyMMddHHmmssfff") + Path.GetExtension(FileUpload_StarImg.FileName);

                //缩略图路径
                string fulltumb1 = "/UploadGameImg/Tumh/th_" + DateTime.Now.ToString("yyMMddHHmmssfff") + Path.GetExtension(FileUpload_StarImg.FileName);

                // The comparison is case-sensitive against the listed spellings, so ".Jpg" or
                // ".pNg" fall to the format error branch.
                if ((extname == ".png") || (extname == ".PNG") || (extname == ".jpg") || (extname == ".JPG") || (extname == ".jpeg") || (extname == ".JPEG"))//如果是一般格式的图片
                {
                    // Integer division truncates. For example, 1,048,575 bytes gives 1023 and
                    // passes, while 1,048,576 bytes gives 1024 and is refused, so the limit is
                    // under 1 MiB.
                    if (length / 1024 < 1024)//按单位换算成KB
                    {
                        // The original must be on disk first, because ImageClass is built from
                        // that saved path to produce the thumbnail.
                        FileUpload_StarImg.SaveAs(Server.MapPath(fullpathfile));
                        //接入图片缩放类
                        raltarex.PassComment.ImageClass imgclass = new raltarex.PassComment.ImageClass(Server.MapPath(fullpathfile));
                        //调用方法生成缩略图
                        if (imgclass.GetReducedImage(110, 60, Server.MapPath(fulltumb1)))
                        {
                            // The session holds the thumbnail path, not the original, and Submit
                            // stores that path as GamePic.
                            Session["GameImg"] = fulltumb1;
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />上传图片成功！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";
    
                        }
                        else
                        {
                            // When the thumbnail fails, the original saved above stays on disk and
                            // the session path is left unchanged.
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
                //其他类型则认为不是所要的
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
    }
}
