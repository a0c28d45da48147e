// Stand-in for the outside Wuqi.Webdiyer.AspNetPager control (not served by NuGet): page links that
// post back, set CurrentPageIndex (from 1) and raise PageChanged.
using System;
using System.Web.UI;

namespace Wuqi.Webdiyer
{
    public class AspNetPager : Stubs.PagerBase, IPostBackEventHandler
    {
        public event EventHandler PageChanged;

        public void RaisePostBackEvent(string eventArgument)
        {
            CurrentPageIndex = int.Parse(eventArgument);
            if (PageChanged != null)
                PageChanged(this, EventArgs.Empty);
        }

        protected override string PageLink(int page)
        {
            return Page.ClientScript.GetPostBackEventReference(this, page.ToString());
        }
    }
}
