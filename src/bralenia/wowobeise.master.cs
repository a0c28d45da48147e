using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace raltarex.bralenia
{
    public partial class wowobeise : System.Web.UI.MasterPage
    {
        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
