/*
 * Page with username and email boxes; the submit handler reads both and returns early when either
 * is empty, and page load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace raltarex.Login
{
    public partial class Find : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        #region 提交修改
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            string username = Tb_Username.Text;
            string useremail = Tb_Email.Text;
            if (username == string.Empty || useremail == string.Empty)
            {
                return;
            }
        }
        #endregion
    }
}
