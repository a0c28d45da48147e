/*
 * On its first GET, this public page sets the browser title and loads the news item titled 故事背景
 * into the protected fields jjtitle and jjtnr.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.PublicCommon;
using raltarex.PassComment;
namespace raltarex.bralenia
{
    public class GSBJ : System.Web.UI.Page
    {
        protected PublicAcc pa = new PublicAcc();

        
        protected string jjtitle = string.Empty;  //故事背景标题
        protected string jjtnr = string.Empty;    //故事背景内容

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.Page.Title = "窝窝世界-全国首款silverlight无端网页游戏|silverlight小游戏|银光游戏|示例社区|晨星社区|示例在线";
                drbindfornr();
            }

        }




        /// <summary>
        /// 故事背景绑定
        /// </summary>
        protected void drbindfornr()
        {
            try
            {

                News NewsBll = new News();
                // Rows[0] throws when no item has this title. The empty catch then leaves both
                // fields as empty strings.
                DataRow dr = NewsBll.GetListInfo(1, "", "NewsTitle='故事背景'", "").Rows[0];

                jjtitle = dr["NewsTitle"].ToString();
                jjtnr = dr["NewsNr"].ToString();
                // This runs after the values are copied, because a deleted row's values can no
                // longer be read. Any exception here is also swallowed by the catch.
                dr.Delete();
            }
            catch { }

        }
    }
}
