/*
 * Page class with an empty Page_Load, so the page renders only its markup, with no server-side
 * binding.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.PublicCommon;


namespace raltarex.SlGame
{
    public class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
