/*
 * Sends a first request for this admin entry page straight on to the pass information page;
 * postbacks stay here.
 */
using System;
namespace raltarex.AdminInfo
{
    public class Main : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) 
            {
                Response.Redirect("/AdminInfo/PassManager/PassInfo_Get.aspx");
            }
        }
    }
}
