/*
 * User control that renders a UBB text editor. On load it writes the editor stylesheet and script
 * tags under the application root, then wires the font, size and color drop-downs to call ubbTag
 * on the control's Content text box. ContentValue reads and writes that text box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

namespace raltarex.Ubb
{
    /// <summary>
    /// UBB
    /// </summary>
    public partial class ZyUbb : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            StringBuilder Str = new StringBuilder();
            Str.AppendLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + ApplicationRootPath + "/Ubb/images/post/edit.css\" />");
            Str.AppendLine("<script language=\"javascript\" src=\"" + ApplicationRootPath + "/Ubb/images/post/boardeditor.js\"></script>");
            Litinfo.Text = Str.ToString();
            // The target id is ClientID plus "_Content", which has to match the client id produced
            // for the Content text box inside this control. The selected value is inserted as a
            // [font=...] tag.
            DropDownList3.Attributes.Add("onchange", "ubbTag('" + this.EditorChildID + "_Content', '[font='+this.value+']')");
            DropDownList1.Attributes.Add("onchange", "ubbTag('" + this.EditorChildID + "_Content', '[size='+this.value+']')");
            DropDownList2.Attributes.Add("onchange", "ubbTag('" + this.EditorChildID + "_Content', '[color='+this.value+']')");
        }
        /// <summary>
        /// UBB编辑器
        /// </summary>
        public string ContentValue
        {
            get { return this.Content.Text; }
            set { this.Content.Text = value; }
        }
        public string EditorChildID
        {
            get { return this.ClientID; }
        }
        /// <summary>
        /// Empty when the application runs at the site root, so paths such as /Ubb/... don't start
        /// with a double slash; otherwise it holds the virtual directory prefix. It is evaluated
        /// when the control is constructed, which needs a current HttpContext.
        /// </summary>
        public string ApplicationRootPath = System.Web.HttpContext.Current.Request.ApplicationPath == "/" ? "" : System.Web.HttpContext.Current.Request.ApplicationPath;
    }
}
