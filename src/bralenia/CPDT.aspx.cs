/*
 * On first load, sets the page title and binds the News items matching NewsColumn=10 to
 * RepeaterForwowolistNew; postbacks do no rebinding here.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using RaltaRex.BaseClass.IDAL;
using raltarex.PassComment;

namespace raltarex.bralenia
{
    public partial class CPDT : System.Web.UI.Page
    {
        protected PublicAcc pa = new PublicAcc();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Page.Title = "产品动态-窝窝世界";
                drbindfornr();

            }
        }
        #region 数据绑定
        protected void drbindfornr()
        {

            News n = new News();
            // The result is a list of MNews objects rather than a DataTable, so the repeater binds
            // to their properties.
            List<MNews> m = n.GetListInfo(1, "NewsColumn=10", "");
                RepeaterForwowolistNew.DataSource = m;
                RepeaterForwowolistNew.DataBind();
        }
        #endregion
    }
}
