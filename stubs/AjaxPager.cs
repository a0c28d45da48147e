// Stand-in for the outside AspNetAjaxPager control (not served by NuGet): page links that post back
// and hand the chosen page to the page's OnPageIndexChanged delegate.
namespace AspNetAjaxPager.Delegate
{
    public delegate void PageIndexChangedDelegate(int pageIndex, int pageSize);
}

namespace AspNetAjaxPager
{
    public class AjaxPager : Stubs.PagerBase
    {
        public Delegate.PageIndexChangedDelegate OnPageIndexChanged;

        protected override void OnPageChanged()
        {
            if (OnPageIndexChanged != null)
                OnPageIndexChanged(CurrentPageIndex, PageSize);
        }
    }
}
