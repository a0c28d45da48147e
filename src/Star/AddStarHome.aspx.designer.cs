namespace raltarex.Star
{
    public partial class AddStarHome
    {
        protected global::System.Web.UI.WebControls.TextBox TB_Star_Name;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload_Img;
        protected global::System.Web.UI.WebControls.Button bt_upImg;
        protected global::System.Web.UI.WebControls.TextBox TB_Star_About;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
        protected global::System.Web.UI.WebControls.Label lb_acc;
    }
}
