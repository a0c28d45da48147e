/*
 * Shows one news article chosen by the "newsid" query value and counts the view. On the first
 * request BindInfo loads the article and sets the title and a relative time, preferring ModifyTime
 * and falling back to CreateTime. UpdateDJ then reloads the article and writes back DJ plus one.
 * An id of 0 or less, including a missing or non-numeric value, gets a "not found" alert instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex
{
    public partial class Newsinfo : System.Web.UI.Page
    {
        protected MNews NewsInfos = new MNews();
        protected News Newsobj = new News();
        protected string NewsTime = string.Empty;
        protected raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();
        protected int _id = -1;
        /// <summary>
        /// Parsed once from the query string; a failed parse caches 0, which BindInfo treats as not
        /// found.
        /// </summary>
        protected int Id 
        {
            get
            {
                if (_id == -1)
                {
                    int.TryParse(Request.QueryString["newsid"], out _id);
                }
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindInfo();
                // Runs after BindInfo whatever the id, so the page's own copy of the article does
                // not include this view.
                UpdateDJ();
            }
        }

        /// <summary>
        /// Reads, increments and saves the view counter. Any exception is swallowed, so a missing
        /// article or failed save still leaves the page rendering normally.
        /// </summary>
        protected void UpdateDJ()
        {
            try
            {
                News news = new News();
                MNews currentNews = news.GetInfo(Id);
                currentNews.DJ = currentNews.DJ + 1;
                news.UpdateInfo(currentNews);
            }
            catch { }
        }

        private void BindInfo()
        {
            //新闻信息
            if (Id > 0)
            {
                NewsInfos = Newsobj.GetInfo(Id);
                Page.Title = "乐玩平台-" + NewsInfos.NewsTitle;
                //时间计算
                if (NewsInfos.ModifyTime != null)
                {
                    NewsTime = pa.DateDiff(Convert.ToDateTime(NewsInfos.ModifyTime));
                }
                else
                {
                    NewsTime = pa.DateDiff(NewsInfos.CreateTime);
                }
                
            }
            else
            {
                ltlTip.Text = ScriptHelper.GetAlertAndBack("文章不存在！");
            }
        }

        
    }
}
