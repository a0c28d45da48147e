/*
 * Admin start page whose only logic is a session gate: Page_Init sends any request without the
 * login marker back to /Admin/ before Page_Load runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using RaltaRex.BaseClass.Model;
using raltarex.PassComment;

namespace raltarex.AdminInfo
{
    public class Index : System.Web.UI.Page
    {
        protected HtmlHead Head1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Page_Init(object sender, EventArgs e)
        {
            // A missing session value and any value other than "Congratulated" both count as not
            // logged in.
            if (Session["enter"] == null || Session["enter"].ToString() != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
    }
}
