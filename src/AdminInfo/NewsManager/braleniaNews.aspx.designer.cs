namespace raltarex.AdminInfo.NewsManager
{
    public partial class braleniaNews
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Tb_SelectText;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::AspNetAjaxPager.AjaxPager Pager1;
        protected global::System.Web.UI.WebControls.Literal ltlTip;
    }
}
