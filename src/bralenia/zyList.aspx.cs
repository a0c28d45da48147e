/*
 * Shows one news item chosen by the newsid query string. On first load drbindfornr copies its
 * title and body into jjtitle and jjtnr for the markup, and the title is put in front of the page
 * title.
 */
using System;
using System.Web;
using System.Web.UI;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.bralenia
{
    public partial class ListInfo : System.Web.UI.Page
    {

        protected raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();
        
        #region   属性封装
        protected string jjtitle = string.Empty;
         protected string jjtnr = string.Empty;
        protected int _id = -1; 
        protected virtual int Id
        {
            get
            {
                if (_id == -1)
                {
                    // A missing or non-numeric newsid leaves 0, so drbindfornr skips the lookup
                    // and both fields stay empty.
                    int.TryParse(Request.QueryString["newsid"], out _id);
                }
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        #endregion  
        #region Page_Load（页面加载）

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                drbindfornr();
                // This runs after drbindfornr, so jjtitle is already filled; with no item, the
                // page title is only the fixed suffix.
                this.Page.Title = jjtitle + "窝窝世界-全国首款silverlight无端网页游戏";
            }
        }
        protected void drbindfornr()
        {
            
            if (Id > 0)
            {
                News bllnews = new News();
                MNews objnews = bllnews.GetInfo(Id);
                jjtitle = objnews.NewsTitle;
                jjtnr = objnews.NewsNr;
            }
        }
        #endregion
    }
}
