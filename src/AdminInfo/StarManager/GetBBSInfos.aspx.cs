/*
 * Admin edit page for one forum post, chosen by the "starid" query value and read through the
 * Star_BBS business object. The same session check as the other admin pages runs in Page_Init. The
 * first load fills the title box and two checkboxes from the record. Submit builds a fresh model
 * from the form and passes it to UpdateInfo, then shows the result in the PIC_msg row.
 */
#region 引用命名空间

using System;

#endregion


namespace raltarex.AdminInfo.StarManager
{
    public class GetBBSInfos : System.Web.UI.Page
    {
        #region 页面控件
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox Tb_StarTitle;
        protected System.Web.UI.WebControls.CheckBox Cb_Recommend;
        protected System.Web.UI.WebControls.CheckBox Cb_HOT;
        protected System.Web.UI.WebControls.TextBox Tb_BBsNum;
        protected System.Web.UI.HtmlControls.HtmlTableRow PIC_msg;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PIC_msg_Text;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.Literal ltlTip;
        #endregion
        #region 页面属性定义 变量
        /// <summary>
        /// -1 marks "not parsed yet". A missing or non-numeric "starid" leaves 0 here after the
        /// first read.
        /// </summary>
        protected int _BBsid = -1;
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
        protected virtual int BBsid
        {
            get
            {
                if (_BBsid == -1)
                {
                    // TryParse writes 0 on failure, and that 0 is cached because it differs from
                    // -1.
                    int.TryParse(Request.QueryString["starid"], out _BBsid);
                }
                return _BBsid;
            }
            set { _BBsid = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            //如果页面是第一次载入
            if (!IsPostBack)
            {
                //如果传值不为空
                if (BBsid > 0)
                {
                    RaltaRex.BaseClass.BLL.Star_BBS bbs = new RaltaRex.BaseClass.BLL.Star_BBS();
                    // A null model leaves the controls at their markup defaults, with no message
                    // shown.
                    RaltaRex.BaseClass.Model.MStar_BBS bbsModel = bbs.GetInfo(BBsid);
                    if (bbsModel != null)//如果不为空
                    {
                        Tb_StarTitle.Text = bbsModel.BBsTitle;
                        // Only the value 1 ticks the box. Every other stored value, not just 0,
                        // shows unticked.
                        if (bbsModel.Recommend == 1)
                            Cb_Recommend.Checked = true;
                        else
                            Cb_Recommend.Checked = false;
                        // Same rule as Recommend: only 1 means ticked.
                        if (bbsModel.Hot == 1)
                            Cb_HOT.Checked = true;
                        else
                            Cb_HOT.Checked = false;
                    }
                }
            }
        }
        #endregion
        #region 提交信息

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            
            //如果传值不为空
            if (BBsid > 0)
            {
                RaltaRex.BaseClass.BLL.Star_BBS bbs = new RaltaRex.BaseClass.BLL.Star_BBS();
                // A new model is built instead of loading the stored one. Only ID, title,
                // Recommend and Hot are set, and every other property goes to UpdateInfo at the
                // model's default value.
                RaltaRex.BaseClass.Model.MStar_BBS bbsModel = new RaltaRex.BaseClass.Model.MStar_BBS();
                bbsModel.ID = BBsid;
                bbsModel.BBsTitle = Tb_StarTitle.Text;
                if (Cb_Recommend.Checked)
                {
                    // The flags are stored as 1 or 0, matching the == 1 test used on load.
                    bbsModel.Recommend = 1; 
                }
                else
                {
                    bbsModel.Recommend = 0;
                }
                if (Cb_HOT.Checked)
                {
                    bbsModel.Hot = 1;
                }
                else
                {
                    bbsModel.Hot = 0;
                }

                // Whether the id exists is decided only by UpdateInfo's result. The else branch
                // below runs just for a non-positive id.
                if (bbs.UpdateInfo(bbsModel))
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
                // Shown only when "starid" is missing, non-numeric, zero or negative.
                PIC_msg.Style.Value = "display:block;";
                PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />找不到该帖子";
                PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
            }
        }
        #endregion
    }
}
