/*
 * Product news page: on first load it sets the title and binds the repeater to News.GetListInfo
 * results for NewsColumn 9.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.bralenia
{
    public partial class ZYJS : System.Web.UI.Page
    {
        protected raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();

          protected void Page_Load(object sender, EventArgs e)
          {
              if (!IsPostBack)
              {
                  this.Page.Title = "产品动态-窝窝世界";
                  drbindfornr();
              }
          }

          protected void drbindfornr()
          {
              News objnews = new News();
              // The first argument 1 and the empty third argument go to the BLL unchanged; the
              // filter limits the list to NewsColumn 9.
              List<MNews> listNews = objnews.GetListInfo(1, "NewsColumn=9", "");
              RepeaterForwowolistNew.DataSource = listNews;
              RepeaterForwowolistNew.DataBind();
          }

    }
}
