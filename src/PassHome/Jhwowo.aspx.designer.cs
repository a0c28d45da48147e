namespace raltarex.PassHome
{

    public partial class Jhwowo
    {
        protected global::System.Web.UI.WebControls.TextBox Pass_JHM;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PIC_msg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PIC_msg_Text;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Literal ltlTip;
    }
}
