/*
 * Community home page. On first load it lists up to 10 top-level entries (Starcolumn=1,
 * Recommend=0, in Starorder ascending) in the outer repeater. For each bound row, the
 * ItemDataBound handler fills that row's nested repeater with up to 10 entries whose Starcolumn
 * equals the row's ID. The page path is stored in Session["LastUrl"].
 */
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using raltarex.PassComment;
using RaltaRex.BaseClass; 

using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;

using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.Star
{
    public partial class Default : System.Web.UI.Page
    {
        private RaltaRex.BaseClass.BLL.Star_Main starmainobj = new RaltaRex.BaseClass.BLL.Star_Main();

        public AllUserInfos ai = new AllUserInfos();
        public PublicAcc pa = new PublicAcc(); 


        #region 属性申明
        protected int _SessionNumber = -1;
        protected int _recordCount = -1;

        /// <summary>
        /// User number cached from Session; Convert.ToInt32 gives 0 when the session entry is null.
        /// </summary>
        protected virtual int SessionNumber
        {
            get
            {
                if (_SessionNumber == -1)
                {
                    _SessionNumber = Convert.ToInt32(Session["UserNumber"]);
                }
                return _SessionNumber;
            }
            set
            {
                _SessionNumber = value;
            }
        }
        protected virtual int recordCount { get { return _recordCount; } }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            { 
                this.Page.Title = "中游银河社区总部";
                Session["LastUrl"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                // DataBind raises RepeaterForFristList_ItemDataBound once per row, so each
                // top-level row costs one more query.
                RepeaterForFristList.DataSource = starmainobj.GetListInfo(10, "", "Starcolumn=1 and Recommend=0", " Starorder asc");
                RepeaterForFristList.DataBind();
            }
        }

        /// <summary>
        /// 为内容栏目绑定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RepeaterForFristList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows have no DataItem, so only item and alternating
            // rows bind a nested list.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {

                Repeater RepeaterForSedList = (Repeater)e.Item.FindControl("RepeaterForSedList");
                DataRowView rowview = (DataRowView)e.Item.DataItem;
                int id = Convert.ToInt32(rowview["ID"]);
                // The ID has passed through Convert.ToInt32, so only digits go into this filter
                // text.
                RepeaterForSedList.DataSource = starmainobj.GetListInfo(10, "", "Starcolumn=" + id + " and Recommend=0", " Starorder asc"); 
                RepeaterForSedList.DataBind();
            }
        }
    }
}
