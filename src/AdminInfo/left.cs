/*
 * Admin frame page with no content logic of its own; Page_Init redirects to /Admin/ unless the
 * session holds the login marker.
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
    public class left : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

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
