/*
 * Sends anyone whose session "enter" value is not "Congratulated" to /Admin/ during Init, before
 * Load runs; Load itself does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using raltarex.PassComment;
using RaltaRex.BaseClass.IDAL;

namespace raltarex.AdminInfo.MsgManager
{
    public partial class AllUserInfo : System.Web.UI.Page
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["enter"] != "Congratulated")
            {
                // Response.Redirect with one argument ends the response, so no later page stage
                // runs for such a request.
                Response.Redirect("/Admin/");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
