/*
 * Message-sending page whose only logic sets the page title on every load, postbacks included; it
 * declares a text box, an image button and a label without handling their events.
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

namespace raltarex.Home
{
    public class SendMsgs :System.Web.UI.Page
    {
        protected TextBox TextBox1;
        protected ImageButton But_TJ;
        protected Label Lb_Acc;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "发送信息！";

        }
    }
}
