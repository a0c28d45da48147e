namespace raltarex.Star
{
    public partial class StarInfos
    {
        protected global::System.Web.UI.WebControls.Repeater RepeaterForRecommend;
        protected global::System.Web.UI.WebControls.Repeater RepeaterForHot;
        protected global::System.Web.UI.WebControls.Repeater RepeaterForBBsTol;
        protected global::AspNetAjaxPager.AjaxPager Pager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl bbsshow;
        protected global::System.Web.UI.WebControls.FileUpload FileUploadForStarUpImg;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton3;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PIC_msg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PIC_msg_Text;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea MyTextarea;
        protected global::System.Web.UI.WebControls.Literal ltlTip;
    }
}
