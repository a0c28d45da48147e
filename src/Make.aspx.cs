/*
 * Page whose image button sends the visitor to the login page after saving this page's path in
 * Session["LastUrl"].
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;

namespace raltarex
{
    public partial class Make : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            Session["LastUrl"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath; 
            Response.Redirect("/Login/");
        }
}
}
