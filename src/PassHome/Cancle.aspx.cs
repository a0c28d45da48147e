/*
 * Logs the user out during Init by clearing the session and the response's cookie collection. It
 * then writes a script that moves the parent window to /PassHome/Default.aspx, which also works
 * when the page sits inside a frame.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace raltarex.PassHome
{
    public partial class Cancle : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }
        protected void Page_Init(object sender, EventArgs e)
        {
            Session.Clear();
            Response.Cookies.Clear();
            Response.Write("<script>window.parent.location.href='/PassHome/Default.aspx'</script>");
        }
    }
}
