namespace raltarex.Reg
{

    public partial class Regend
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label LB_name;
        protected global::System.Web.UI.WebControls.Label LB_number;
        protected global::System.Web.UI.WebControls.ImageButton IntoPassUserInfo;
    }
}
