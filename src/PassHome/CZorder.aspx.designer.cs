namespace raltarex.PassHome
{

    public partial class CZorder
    {
        protected global::System.Web.UI.WebControls.DropDownList ddl_fwq;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ddl_fwq_msg;
        protected global::System.Web.UI.WebControls.TextBox Pass_Username;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Pass_Username_msg;
        protected global::System.Web.UI.WebControls.TextBox Pass_Usernamerpt;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Pass_Usernamerpt_msg;
        protected global::System.Web.UI.WebControls.DropDownList ddl_money;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ddl_money_msg;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    }
}
