/*
 * Home page that, on the first request, sets the browser title and reads the news entry titled
 * 游戏简介, copying its title and body into jjtitle and jjtnr. Both fields stay empty when no such
 * entry exists.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using raltarex;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using raltarex.PassComment;
using RaltaRex.BaseClass.PublicCommon;
namespace raltarex.bralenia
{
    public class Default : System.Web.UI.Page
    {
        protected string jjtitle = string.Empty;
        protected string jjtnr = string.Empty;
        protected PublicAcc pa = new PublicAcc();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Page.Title = "窝窝世界-全球首款silverlight无端网页游戏|silverlight小游戏|银光游戏|云帆社区|银河社区|云帆在线";
                drbindfornr();
            }

        }

        protected void drbindfornr()
        {
            RaltaRex.BaseClass.BLL.News obj = new RaltaRex.BaseClass.BLL.News();

            // Filters on an exact NewsTitle match.
            DataTable dt = obj.GetListInfo(1, "", "NewsTitle='游戏简介'", "");
            if (dt.Rows.Count == 0)//还没有这篇文章
            {
                return;
            }
            // Only the first row is read, even if several entries share the title.
            DataRow dr = dt.Rows[0];


            jjtitle = dr["NewsTitle"].ToString();

            jjtnr = dr["NewsNr"].ToString();

            dr.Delete();
        }

    }

}
