namespace raltarex.AdminInfo.PassManager
{
    public partial class PassInfo_Admin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox rflusername;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow Pwd_Frames;
        protected global::System.Web.UI.WebControls.Button btnSubmitPWD;
        protected global::System.Web.UI.WebControls.DropDownList ddlPopedom;
        protected global::System.Web.UI.WebControls.TextBox rflEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.TextBox rflQQ;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.Literal ltlTip;
    }
}
