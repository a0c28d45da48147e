// Stand-in for the outside AspNetAjaxPager control (not served by NuGet): page links that post back
// and hand the chosen page to the page's OnPageIndexChanged delegate.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AspNetAjaxPager.Delegate
{
    public delegate void PageIndexChangedDelegate(int pageIndex, int pageSize);
}

namespace AspNetAjaxPager
{
    public class AjaxPager : WebControl, IPostBackEventHandler
    {
        public Delegate.PageIndexChangedDelegate OnPageIndexChanged;

        public int CurrentPageIndex
        {
            get { return ViewState["page"] == null ? 1 : (int)ViewState["page"]; }
            set { ViewState["page"] = value; }
        }

        public int PageSize
        {
            get { return ViewState["size"] == null ? 10 : (int)ViewState["size"]; }
            set { ViewState["size"] = value; }
        }

        public int RecordCount
        {
            get { return ViewState["count"] == null ? 0 : (int)ViewState["count"]; }
            set { ViewState["count"] = value; }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            CurrentPageIndex = int.Parse(eventArgument);
            if (OnPageIndexChanged != null)
                OnPageIndexChanged(CurrentPageIndex, PageSize);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int pages = Math.Max(1, (RecordCount + PageSize - 1) / PageSize);
            for (int i = 1; i <= pages; i++)
            {
                if (i == CurrentPageIndex)
                    writer.Write("<span class='current'>" + i + "</span> ");
                else
                    writer.Write("<a href=\"javascript:" + Page.ClientScript.GetPostBackEventReference(this, i.ToString()) + "\">" + i + "</a> ");
            }
        }
    }
}
