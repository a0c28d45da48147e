/*
 * On first load, sets the page title and copies the title and body of the news row with a fixed
 * title into jjtitle and jjtnr. Any failure leaves both strings empty.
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
using RaltaRex.BaseClass.IDAL;
using raltarex.PassComment;

namespace raltarex.bralenia
{
    public partial class LXWM : System.Web.UI.Page
    {
        protected PublicAcc pa = new PublicAcc();
        protected string jjtitle = string.Empty;
        protected string jjtnr = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Page.Title = "窝窝世界-全国首款silverlight无端网页游戏|silverlight小游戏|银光游戏|飞鹭社区|银河社区|飞鹭在线";
                drbindfornr();
            }
        }
        #region 数据绑定
        protected void drbindfornr()
        {
            try
            {
                News n = new News();
                // Rows[0] throws when no row matches. The empty catch swallows that and any other
                // error, leaving jjtitle and jjtnr empty.
                DataRow ndr = n.GetListInfo(1, "", "NewsTitle='联系我们'", "").Rows[0];
                jjtitle = ndr["NewsTitle"].ToString();
                jjtnr = ndr["NewsNr"].ToString();

                ndr.Delete();
               
            }
            catch { }

        }
        #endregion
    }
}
