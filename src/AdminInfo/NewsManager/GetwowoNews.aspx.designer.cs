namespace raltarex.AdminInfo.NewsManager
{
    public partial class GetwowoNews
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Tb_NewsTitle;
        protected global::System.Web.UI.WebControls.CheckBox Cb_Recommend;
        protected global::System.Web.UI.WebControls.DropDownList Dd_list;
        protected global::System.Web.UI.WebControls.CheckBox Cb_Hot;
        protected global::System.Web.UI.WebControls.TextBox Tb_DJ;
        protected global::System.Web.UI.WebControls.CheckBox Cb_IfPic;
        protected global::System.Web.UI.WebControls.CheckBox Cb_IfNewsPic;
        protected global::System.Web.UI.WebControls.Panel PanelShowUpLoad;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload_Img;
        protected global::System.Web.UI.WebControls.Button UpPicNewsButten;
        protected global::System.Web.UI.WebControls.Panel PanelShowUpLoadNewsInfo;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload_NewsImg;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::FredCK.FCKeditorV2.FCKeditor FCKeditorForNews;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow PIC_msg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PIC_msg_Text;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Literal ltlTip;
    }
}
