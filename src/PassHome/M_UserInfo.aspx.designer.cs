namespace raltarex.PassHome
{
    public partial class M_UserInfo
    {
        protected global::System.Web.UI.WebControls.Label lb_username2;
        protected global::System.Web.UI.WebControls.TextBox Tb_NiCheng;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload_Img;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PIC_msg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PIC_msg_Text;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected global::System.Web.UI.WebControls.TextBox Tb_QQ;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    }
}
