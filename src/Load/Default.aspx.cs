/*
 * Placeholder loading page that sets only the browser title, on every request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace raltarex.Load
{
    /// <summary>
    /// 正在加载请稍后页面
    /// </summary>

    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "星岸窝窝世界官网正在开发中！敬请期待！";
        }
    }
}
