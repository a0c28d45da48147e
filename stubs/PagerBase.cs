// Shared part of the two pager stand-ins (AjaxPager.cs, AspNetPager.cs): the page state kept in
// view state and the page links (pages from 1), whose script each pager gives.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Stubs
{
    public abstract class PagerBase : WebControl
    {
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

        protected abstract string PageLink(int page);

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int pages = Math.Max(1, (RecordCount + PageSize - 1) / PageSize);
            for (int i = 1; i <= pages; i++)
            {
                if (i == CurrentPageIndex)
                    writer.Write("<span class='current'>" + i + "</span> ");
                else
                    writer.Write("<a href=\"javascript:" + PageLink(i) + "\">" + i + "</a> ");
            }
        }
    }
}
