namespace raltarex.Reg
{
    public partial class _default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox TB_UserName;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl usernamemsg;

        protected global::System.Web.UI.WebControls.TextBox PWD;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showLevelImg;

        protected global::System.Web.UI.WebControls.TextBox SurePwd;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Pwdmsg;

        protected global::System.Web.UI.WebControls.TextBox Email;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl emailmsg;

        protected global::System.Web.UI.WebControls.CheckBox CB_xieyi;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_xieyimsg;

        protected global::System.Web.UI.WebControls.TextBox Tb_Validate;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl m_Validatemsg;

        protected global::System.Web.UI.WebControls.Image ImageCheck;

        protected global::System.Web.UI.WebControls.ImageButton Bt_tj;
    }
}
