// Stand-in for the outside Wuqi.Webdiyer.AspNetPager control (not served by NuGet): page links that
// post back, set CurrentPageIndex (from 1) and raise PageChanged.
using System;

namespace Wuqi.Webdiyer
{
    public class AspNetPager : Stubs.PagerBase
    {
        public event EventHandler PageChanged;

        protected override void OnPageChanged()
        {
            if (PageChanged != null)
                PageChanged(this, EventArgs.Empty);
        }
    }
}
