/*
 * Admin frame header page: Page_Init redirects to /Admin/ when the session's enter value is not
 * the admin marker, and Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
 
namespace raltarex.AdminInfo
{
    public partial class Top : System.Web.UI.Page
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Image formtop;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // The check runs at Init, so a session without the marker is redirected before any
            // content is rendered.
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
    }
}
