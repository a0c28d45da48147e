// Stand-in for the outside Wuqi.Webdiyer.AspNetPager control (not served by NuGet): page links that
// post back, set CurrentPageIndex (from 1) and raise PageChanged.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public event EventHandler PageChanged;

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
            if (PageChanged != null)
                PageChanged(this, EventArgs.Empty);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int pages = Math.Max(1, (RecordCount + PageSize - 1) / PageSize);
            for (int i = 1; i <= pages; i++)
                writer.Write("<a href=\"javascript:" + Page.ClientScript.GetPostBackEventReference(this, i.ToString()) + "\">" + i + "</a> ");
        }
    }
}
