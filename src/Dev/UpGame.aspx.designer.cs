namespace raltarex.Dev
{
    public partial class UpGame
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Panel_UserInfo;
        protected global::System.Web.UI.WebControls.Panel Panel_TopNav;
        protected global::System.Web.UI.WebControls.TextBox Tb_GameName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox Tb_Width;
        protected global::System.Web.UI.WebControls.TextBox Tb_Hight;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.DropDownList DDl_leixing;
        protected global::System.Web.UI.WebControls.DropDownList ddl_banben;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload_Pic;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox Tb_Ms;
        protected global::System.Web.UI.WebControls.Literal ltlTip;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    }
}
