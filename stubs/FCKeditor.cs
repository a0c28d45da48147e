// Stand-in for the outside FredCK.FCKeditorV2.FCKeditor rich-text editor (not served by NuGet):
// a plain textarea whose Value round-trips through the post.
using System.Web;
using System.Web.UI;
using System.Collections.Specialized;

namespace FredCK.FCKeditorV2
{
    public class FCKeditor : Control, IPostBackDataHandler
    {
        public string Value
        {
            get { return (string)ViewState["value"] ?? ""; }
            set { ViewState["value"] = value; }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Value = postCollection[postDataKey];
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<textarea name=\"" + UniqueID + "\" id=\"" + ClientID + "\" rows=\"12\" cols=\"80\">" + HttpUtility.HtmlEncode(Value) + "</textarea>");
        }
    }
}
