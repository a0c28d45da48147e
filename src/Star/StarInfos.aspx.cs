/*
 * Shows one community area, chosen by the Starid query value, with hot posts, recommended posts, a
 * paged list of the remaining posts, and the area's basic details. On the first request Page_Load
 * binds the hot and recommended lists, stores the return URL in session, and binds the basic
 * details. It then decides whether bbsshow is visible and finally binds the paged list. On
 * postbacks it only points the pager at BindinListInfo. The three list binders and
 * BindStarBaseInfo redirect to the error page when StarId is not positive. ImageButton3_Click
 * saves an uploaded png or jpg image of at most 50 KB under a timestamp name and puts an img tag
 * at the front of MyTextarea.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using RaltaRex.BaseClass.PublicCommon;
using System.Data;
using RaltaRex.BaseClass.BLL;
using System.IO;

namespace raltarex.Star
{
    public partial class StarInfos : System.Web.UI.Page
    {
        public raltarex.PassComment.AllUserInfos ai = new raltarex.PassComment.AllUserInfos();
        public raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();
        #region//赋值
        protected virtual int SessionNumber
        {
            get
            {
                // -1 means the value has not been read yet. Convert.ToInt32 turns a missing
                // session value into 0, so anonymous visitors get 0, which the visibility check
                // treats as not logged in.
                if (this._SessionNumber == -1)
                {
                    this._SessionNumber = Convert.ToInt32(Session["UserNumber"]);
                }
                return this._SessionNumber;
            }
            set { this._SessionNumber = value; }
        }
        protected int _SessionNumber = -1;
        protected virtual int StarId
        {
            get
            {
                if (this._StarId == -1)
                {
                    // TryParse writes 0 for a missing or non-numeric Starid. Every binder treats 0
                    // as invalid and redirects to the error page.
                    int.TryParse(Request.QueryString["Starid"], out this._StarId);
                }
                return this._StarId;
            }
            set { this._StarId = value; }
        }
        protected int _StarId = -1;
        protected virtual String Send
        {
            get
            {
                if (this._send == String.Empty)
                {
                    this._send = Convert.ToString(Request.QueryString["send"]);
                }
                return this._send;
            }
            set { this._send = value; }
        }
        protected string _send = String.Empty;
        protected virtual int recordCount
        {
            get { return this._recordCount; }
        }
        protected int _recordCount = -1;
        //绑定星球信息
        public string BaseInfo_Name = String.Empty;
        public string BaseInfo_CountNumbers = String.Empty;
        public string BaseInfo_BBSNumbers = String.Empty;
        #endregion
        #region// 加载数据
        // 分页通用方法
        public void BindinListInfo(int PageIndex, int PageSize)
        {
            if (StarId > 0)
            {
                RaltaRex.BaseClass.BLL.Star_BBS sb = new RaltaRex.BaseClass.BLL.Star_BBS();
                // Posts flagged Recommend=1 or Hot=1 are left out here because the other two
                // repeaters show them. The page size comes before the index, and the ref argument
                // receives the total for the pager.
                DataTable dtStarBBS = sb.GetPagingInfo(PageSize, PageIndex, "", "StarID=" + StarId + " and Recommend!=1 and Hot!=1", "", ref this._recordCount);
                this.Pager1.RecordCount = this._recordCount;
                this.RepeaterForBBsTol.DataSource = dtStarBBS;
                this.RepeaterForBBsTol.DataBind();
            }
            else
            {
                Response.Redirect("/Err/ErrMsg.aspx?Errid=5");
            }

        }
        protected void BindinListDZ()
        {
            if (StarId > 0)
            {
                RaltaRex.BaseClass.BLL.Star_BBS sb = new RaltaRex.BaseClass.BLL.Star_BBS();
                // Recommended posts for this area are bound to their own repeater, with no paging.
                List<RaltaRex.BaseClass.Model.MStar_BBS> mStarbbs = sb.GetListInfo(10, "StarID=" + StarId + " and Recommend=1", "");//公告栏的表
                this.RepeaterForRecommend.DataSource = mStarbbs;
                this.RepeaterForRecommend.DataBind();

            }
            else
            {
                Response.Redirect("/Err/ErrMsg.aspx?Errid=5");
            }
        }
        //绑定热门BBS信息
        protected void BindinListHot()
        {

            if (StarId > 0)
            {
                //只是想要读取社区中的数据而已
                RaltaRex.BaseClass.BLL.Star_BBS sb = new RaltaRex.BaseClass.BLL.Star_BBS();
                // Hot posts for this area are bound separately from the paged list.
                List<RaltaRex.BaseClass.Model.MStar_BBS> mStarbbs = sb.GetListInfo(10, "StarID=" + StarId + " and Hot=1", "");
                this.RepeaterForHot.DataSource = mStarbbs;
                //绑定
                this.RepeaterForHot.DataBind();
            }
            else
            {
                Response.Redirect("/Err/ErrMsg.aspx?Errid=5");
            }
        }


        #endregion
        #region// 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)    //如果页面第一次加载
            {
                //绑定热门帖
                BindinListHot();
                BindinListDZ();
                //设置返回帖子的地址，登陆跳转回当前栏目
                Session["LastUrl2"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath + "?Starid=" + StarId;

                //调用方法绑定星球的
                BindStarBaseInfo();

                RaltaRex.BaseClass.BLL.Star_Main sm = new RaltaRex.BaseClass.BLL.Star_Main();
                // The null-conditional operator makes a missing area compare null == 1, which is
                // false. Such an area takes the else branch, so bbsshow is shown.
                if (sm.GetInfo(StarId)?.Ifbbsshow == 1)
                {
                    // SessionNumber is 0 when nobody is logged in, which lands in the branch that
                    // hides bbsshow.
                    if (SessionNumber != 0 && SessionNumber > 0)
                    {
                        RaltaRex.BaseClass.BLL.User ui = new RaltaRex.BaseClass.BLL.User();
                        RaltaRex.BaseClass.BLL.Star_Box sb = new RaltaRex.BaseClass.BLL.Star_Box();
                        RaltaRex.BaseClass.Model.MUser muser = ui.GetInfoByPK(SessionNumber);
                        
                        if (muser != null)
                        {
                            // Level 3 skips the membership check. Any other user needs at least
                            // one Star_Box row with this user's number and this area's id. If no
                            // user record is found at all, bbsshow keeps its previous Visible
                            // value.
                            if (muser.Userlevel == 3 ||
                            sb.GetListInfo(1, "", "MyNumber=" + SessionNumber + " and StarID=" + StarId, "").Rows.Count > 0)
                            {
                                this.bbsshow.Visible = true;
                            }
                            else
                            {  //判断是不是在这个id星球对应的星球里面，防止直接url跳转
                                this.bbsshow.Visible = false;
                            }
                        }

                    }
                    else
                    {
                        this.bbsshow.Visible = false;
                    }
                }
                else
                {
                    this.bbsshow.Visible = true;
                }
                // The paged list is bound last, after the visibility decision, using the pager's
                // current index and size.
                BindinListInfo(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else
            {
                //加载数据void BindinListInfo(int PageIndex, int PageSize)函数
                this.Pager1.OnPageIndexChanged = BindinListInfo;

            }
        }

        #endregion
        #region// 绑定星球的基本信息
        private void BindStarBaseInfo()
        {
            if (StarId > 0)
            {
                RaltaRex.BaseClass.BLL.Star_Main bll_Star_Main = new RaltaRex.BaseClass.BLL.Star_Main();
                RaltaRex.BaseClass.Model.MStar_Main m_Star_Main = bll_Star_Main.GetInfo(StarId);
                // A positive StarId with no matching record still renders, using fixed fallback
                // texts. The page title is set only when a record is found.
                if (m_Star_Main != null)
                {
                    BaseInfo_Name = m_Star_Main.StarTitle.ToString();
                    BaseInfo_CountNumbers = m_Star_Main.MemberNum.ToString();
                    BaseInfo_BBSNumbers = m_Star_Main.BBsNum.ToString();
                    this.Page.Title = BaseInfo_Name + "-示例站点银河社区";
                }
                else
                {
                    BaseInfo_Name = "银河系总部";
                    BaseInfo_CountNumbers = "很多";
                    BaseInfo_BBSNumbers = "无数";
                }
            }
            else
            {
                Response.Redirect("/Err/ErrMsg.aspx?Errid=5");
            }
        }
        #endregion
        protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {
            // An empty FileName means no file was chosen. That case skips to the final else branch
            // and shows the select-a-file message.
            if (!string.IsNullOrEmpty(FileUploadForStarUpImg.FileName))
            {
                string FileName = this.FileUploadForStarUpImg.FileName;//获取文件名
                string Extension = System.IO.Path.GetExtension(FileName);//获取扩展名
                //限制上传照片的扩展名只能为png,jpg,jpeg
                int fileLength = FileUploadForStarUpImg.PostedFile.ContentLength;//获取图片大小
                // The stored name is the 15-digit yyMMddHHmmssfff timestamp plus the uploaded
                // file's own extension, placed under /UploadNewimg/.
                string path1 = "/UploadNewimg/" + System.DateTime.Now.ToString("yyMMddHHmmssfff") +
                    System.IO.Path.GetExtension(FileUploadForStarUpImg.FileName);
                // The comparison is case-sensitive against six exact spellings, so for example
                // ".Jpg" is rejected.
                if (Extension == ".png" || Extension == ".PNG" || Extension == ".jpg" || Extension == ".JPG" || Extension == ".jpeg" || Extension == ".JPEG")
                {
                    // Integer division means 52,223 bytes gives 50 and is accepted, while 52,224
                    // bytes gives 51 and is rejected.
                    if (fileLength / 1024 <= 50)
                    {
                        FileUploadForStarUpImg.SaveAs(Server.MapPath(path1));
                        raltarex.PassComment.ImageClass ic = new raltarex.PassComment.ImageClass(Server.MapPath(path1));

                        string str = "<img src='" + path1 + "' alt=''/>";
                        // The new img tag goes in front of whatever text MyTextarea already holds.
                        str = MyTextarea.Value.Insert(0, str);
                        PIC_msg.Style.Value = "display:block;";
                        PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />插入图片成功！";
                        PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";
                        MyTextarea.Value = str;
                    }
                    else
                    {
                        //界面设计中上传小图片的样式
                        PIC_msg.Style.Value = "display:block;";
                        // When the size check fails, the file is not saved and MyTextarea is left
                        // unchanged.
                        PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />图片大小不能超过50KB！";
                        PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
                    }
                }
                else
                {
                    //界面设计中上传小图片的样式
                    PIC_msg.Style.Value = "display:block;";
                    // When the extension check fails, the file is not saved and MyTextarea is left
                    // unchanged.
                    PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />格式不正确，只支持.gif/.jpg/.jpeg格式类型的图片！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                }
            }
            else
            {
                //界面设计中上传小图片的样式
                PIC_msg.Style.Value = "display:block;";
                PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>请选择要上传的图片！";
                PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:300px; padding:5px;";
            }
        }
    }
}
