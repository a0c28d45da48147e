/*
 * On first load, writes the words of a fixed comma-separated string to the response in reverse
 * order.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace raltarex
{
    public partial class Index : System.Web.UI.Page
    {
        #region 变量属性
        public int ss;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        #endregion

        #region  主页加载

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.BandinForRPT();
            }
        }
        #endregion

        #region 倒序输出
        /// <summary>
        /// 将字符串倒序输出到页面
        /// </summary>
        public void BandinForRPT()
        {
            string str = "你,爱,我";
            string[] words = str.Split(',');
            // The loop counts down from the last index to 0, so "你,爱,我" is written as 我爱你 with no
            // separators, ahead of the page's rendered markup.
            for (int i = words.Length - 1; i >= 0; i--)
            {
                Response.Write(words[i]);
            }
        }
        #endregion
    }
}
