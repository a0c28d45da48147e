/*
 * Home page that, on first load, stores its own path as the session return URL and fills five
 * repeaters. They hold users with their star and post data, news filtered by Recommend=1, news
 * from column 4, games, and forum posts that have a title. Postbacks bind nothing, so the
 * repeaters rely on view state.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using raltarex.PassComment;

namespace raltarex
{
    public partial class Default1 : System.Web.UI.Page
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Page.Title = "飞鹭平台-----|窝窝世界|silverlight小游戏|银光游戏|飞鹭社区|银河社区|飞鹭在线";
                // The login page reads LastUrl to send a user back here after a name login.
                Session["LastUrl"] = HttpContext.Current.Request.Url.AbsolutePath;

                databinduserStar();
                bindnewsinfo();
                bindnewsinfoForHD();
                bindGameList();
                bindListForBBS();

            }
        }
        protected PublicAcc pa = new PublicAcc();
        #region 数据绑定

        protected void databinduserStar()
        {
            User u = new User();
            DataView dv = u.GetUserInfoAndStarInfoBBsUser();

            RepeaterUserStar.DataSource = dv;
            RepeaterUserStar.DataBind();

        }
        #region 游戏资讯
        protected void bindnewsinfo()
        {
            News m = new News();
            // Each list call passes a leading number together with a SQL filter string; this one
            // keeps only recommended news.
            DataTable dv = m.GetListInfo(6, "", "Recommend=1", "");
            RepeaterForYXDT.DataSource = dv;
            RepeaterForYXDT.DataBind();
           
        }

        protected void bindnewsinfoForHD()
        {
            News m = new News();
            // NewsColumn=4 selects one news column for the repeater named HD.
            DataTable dv = m.GetListInfo(3, "", "NewsColumn=4", "");
            RepeaterForListHD.DataSource = dv;
            RepeaterForListHD.DataBind();
        }
        #endregion
        #region  游戏列表
        protected void bindGameList()
        {
            GameInfo m = new GameInfo();
            DataTable dv = m.GetListInfo(8, "", "", "");
            RepeaterSGameList.DataSource = dv;
            RepeaterSGameList.DataBind();
        }
        #endregion
        #region BBs论坛列表

        protected void bindListForBBS()
        {
            Star_BBS s = new Star_BBS();
            // The filter leaves out posts whose title is null.
            DataTable dv = s.GetListInfo(6, "", "BBsTitle is not null", "");
            RepeaterBBsList.DataSource = dv;
            RepeaterBBsList.DataBind();
        }
        #endregion
        #endregion


    }
}
