namespace raltarex.AdminInfo.StarManager
{

    public partial class StarInfos
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Tb_StarTitle;
        protected global::System.Web.UI.WebControls.CheckBox Cb_Recommend;
        protected global::System.Web.UI.WebControls.CheckBox Cb_CanSenBBs;
        protected global::System.Web.UI.WebControls.TextBox Tb_Starorder;
        protected global::System.Web.UI.WebControls.Image ImageStarImg;
        protected global::System.Web.UI.WebControls.TextBox Tb_Starcolumn;
        protected global::System.Web.UI.WebControls.TextBox Tb_BBsNum;
        protected global::System.Web.UI.WebControls.TextBox Tb_MemberNums;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload_StarImg;
        protected global::System.Web.UI.WebControls.Button ButtonUpStarImg;
        protected global::System.Web.UI.WebControls.TextBox Tb_Dis;
        protected global::System.Web.UI.WebControls.TextBox Tb_MyNumber;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow PIC_msg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PIC_msg_Text;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Literal ltlTip;
    }
}
