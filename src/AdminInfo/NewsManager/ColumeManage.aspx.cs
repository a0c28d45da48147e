/*
 * Admin page that lists content columns as a two-level tree and adds or edits one column.
 * Page_Init sends sessions without the admin marker to /Admin/ before anything else runs.
 * Page_Load picks the button label from the InColumeId query value and binds the top-level list.
 * Submit copies the form into the shared columeinfo model, then updates when InColumeId is
 * positive or inserts otherwise, and rebinds. Each top-level row's ItemDataBound fills a nested
 * repeater with that row's children, where a column's ColumeId holds its parent's ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.AdminInfo.NewsManager
{
    public class ColumeManage : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox Tb_ColumeName;
        protected CheckBox CB_Children;
        protected Panel PanelShowChildrenColume;
        protected DropDownList ddl_ColumeListName;
        protected TextBox Tb_ColumeAbout;
        protected Repeater RepeaterForColumeList;
        protected HtmlTableRow PIC_msg;
        protected HtmlGenericControl PIC_msg_Text;
        protected Button btnSubmit;
        protected Button btnCancel;
        protected ValidationSummary ValidationSummary1;
        protected Literal ltlTip;

        /// <summary>
        /// Parsed lazily from the "_InColumeId" query key, with -1 meaning not read yet; a missing
        /// or non-numeric value leaves 0, which the page treats as add mode.
        /// </summary>
        protected virtual int InColumeId
        {
            get
            {
                if (_InColumeId == -1)
                {
                    int.TryParse(Request.QueryString["_InColumeId"], out _InColumeId);
                }
                return _InColumeId;
            }
            set
            {
                this._InColumeId = value;
            }
        }

        Colume columeobj = new Colume();
        MColume columeinfo = new MColume();
        protected int _InColumeId = -1;
        /// <summary>
        /// Runs before Load and the click handlers, and Response.Redirect ends the response, so a
        /// non-matching session never reaches them.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (InColumeId > 0)
                {
                    btnSubmit.Text = "修改";
                }
                else
                {
                    btnSubmit.Text = "添加";
                }
                bandingRptList();
            }
        }
        private int ddlslid;
        private void bandingRptList()
        {
            // Up to 100 rows whose ColumeId is 0, meaning columns without a parent.
            RepeaterForColumeList.DataSource = columeobj.GetListInfo(100, string.Empty, " ColumeId=0", string.Empty);
            RepeaterForColumeList.DataBind();
        }
        protected void AddColumeInfo()
        {
            // Convert.ToInt32 throws if the selected value is empty or not numeric.
            ddlslid = System.Convert.ToInt32(ddl_ColumeListName.SelectedValue);
            if (InColumeId > 0)//修改操作
            {
                // A negative parent such as -1 is stored as 0, making the column top-level.
                columeinfo.ColumeId = ddlslid > 0 ? ddlslid : 0;
                columeinfo.ID = InColumeId;//加上传过来的主键
                columeinfo.ColumeAbout = Tb_ColumeAbout.Text;
                columeinfo.ColumeName = Tb_ColumeName.Text;
                // Rebinds only on success; a failed update shows nothing.
                if (columeobj.UpdateInfo(columeinfo))//修改成功
                {
                    bandingRptList();
                }
            }
            else //添加操作
            {
                columeinfo.ColumeId = ddlslid > 0 ? ddlslid : 0;
                columeinfo.ColumeAbout = Tb_ColumeAbout.Text;
                columeinfo.ColumeName = Tb_ColumeName.Text;
                if (columeobj.InsertInfo(columeinfo) > 0)//插入成功
                {
                    bandingRptList();
                }
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Both name and description are required; with either empty the click does nothing and
            // shows no message.
            if (Tb_ColumeAbout.Text != String.Empty && Tb_ColumeName.Text != String.Empty)
            {
                AddColumeInfo();
            }
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
        }
        protected void RepeaterForColumeList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Repeater RepeaterForMarks = (Repeater)e.Item.FindControl("RepeaterForSedColumeList");
                DataRowView drvRepositorieItem = (DataRowView)e.Item.DataItem;
                int infoID = Convert.ToInt32(drvRepositorieItem["ID"]);
                // Children are up to 10 rows whose ColumeId equals this row's ID, ordered by
                // ColumeId; infoID is an int, so the concatenated filter is always numeric.
                RepeaterForMarks.DataSource = columeobj.GetListInfo(10, string.Empty, "ColumeId=" + infoID, " ColumeId asc");
                RepeaterForMarks.DataBind();
            }
        }
    }
}
