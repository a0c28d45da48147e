// Stand-in for the outside AspNetAjaxPager control (not served by NuGet): an AJAX pager. Its page links
// are ASP.NET client callbacks: the chosen page goes to the page's OnPageIndexChanged delegate, and the
// pager's parent (in the markup a Panel around the list and the pager) is rendered anew and replaces
// its old self in the browser; the rest of the page stays as it was.
using System.IO;
using System.Web.UI;

namespace AspNetAjaxPager.Delegate
{
    public delegate void PageIndexChangedDelegate(int pageIndex, int pageSize);
}

namespace AspNetAjaxPager
{
    public class AjaxPager : Stubs.PagerBase, ICallbackEventHandler
    {
        public Delegate.PageIndexChangedDelegate OnPageIndexChanged;

        public void RaiseCallbackEvent(string eventArgument)
        {
            CurrentPageIndex = int.Parse(eventArgument);
            if (OnPageIndexChanged != null)
                OnPageIndexChanged(CurrentPageIndex, PageSize);
        }

        public string GetCallbackResult()
        {
            var html = new StringWriter();
            Parent.RenderControl(new HtmlTextWriter(html));
            return html.ToString();
        }

        protected override string PageLink(int page)
        {
            return "void " + Page.ClientScript.GetCallbackEventReference(this, "'" + page + "'",
                "function(html,id){document.getElementById(id).outerHTML=html;}", "'" + Parent.ClientID + "'");
        }
    }
}
