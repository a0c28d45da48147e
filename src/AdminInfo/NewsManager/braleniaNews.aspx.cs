/*
 * Lists news items whose NewsColumn is 6 to 12 in a paged repeater, deletes one item named in the
 * query string, and filters by title. Page_Init redirects to the admin start page when the session
 * flag is not set. On the first request Page_Load deletes the item if the id and token check
 * passes, then binds the current page. On postbacks it only sets the pager's page-change callback,
 * so later paging either reruns the title search or lists every item in those columns. Each bind
 * stores the total row count in _recordCount and passes it to the pager.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using RaltaRex.BaseClass.PublicCommon;
using RaltaRex.BaseClass.BLL;
using System.Data;
using RaltaRex.BaseClass.Model;


namespace raltarex.AdminInfo.NewsManager
{
    public partial class braleniaNews : System.Web.UI.Page
    {
        //权限类
        protected raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();
        #region// 跳转到后台首页
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
        #endregion
        #region// 获取传递的ID编号
        protected virtual int Newsid
        {
            get
            {
                // -1 means the value has not been read yet. TryParse writes 0 for a missing or
                // non-numeric newsid, so the query string is parsed once per request, and a bad
                // value reads as 0, which means no deletion.
                if (_Newsid == -1)
                {
                    int.TryParse(Request.QueryString["newsid"], out 	_Newsid);
                }
                return _Newsid;
            }
            set { _Newsid = value; }
        }
        protected int _Newsid = -1;
        #endregion
        #region// 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Deletion needs both a positive id and a token query value equal to pa.Token().
                // Without both, the page only lists items.
                if (Newsid > 0 && Request.QueryString["token"] == pa.Token())
                {
                    delNewsInfo(Newsid);
                }
                BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else if (this.Tb_SelectText.Text.Length > 0)
            {
                // The search box keeps its text across postbacks. While it is non-empty, turning
                // pages reruns the title search, so the filter survives paging.
                this.Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                // This is a method-group conversion to the two-int overload, which the pager calls
                // with its own index and size.
                this.Pager1.OnPageIndexChanged = BindForAllNews;
            }
        }
        #endregion

        protected virtual int recordCount
        {
            get { return this._recordCount; }
        }

        #region// 根据传递的编号删除新闻
        //删除新闻
        protected void delNewsInfo(int id)
        {
            RaltaRex.BaseClass.BLL.News n = new RaltaRex.BaseClass.BLL.News();
            // On success the list is rebound with the same column filter as the default overload.
            // On failure an alert script goes into ltlTip.
            if (n.DeleteInfo(id))
            {
                BindForAllNews(Pager1.CurrentPageIndex, Pager1.PageSize, "", "NewsColumn in (6,7,8,9,10,11,12)", "");
            }
            else
            {
                this.ltlTip.Text = ScriptHelper.GetAlertAndBack("数据不存在！");
            }
        }
        #endregion

        #region// 加载数据
        public void BindForAllNews(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            RaltaRex.BaseClass.BLL.News news = new RaltaRex.BaseClass.BLL.News();
            // GetPagingInfo takes the page size before the page index, the reverse of this
            // method's parameter order. The ref argument receives the total number of matching
            // rows.
            DataTable dtNews = news.GetPagingInfo(PageSize, PageIndex, field, condetion, orderby, ref this._recordCount);
            this.Pager1.RecordCount = this._recordCount;
            rpt.DataSource = dtNews;
            rpt.DataBind();
        }
        public void BindForAllNews(int PageIndex, int PageSize)
        {
            RaltaRex.BaseClass.BLL.News news = new RaltaRex.BaseClass.BLL.News();
            DataTable dtNews = news.GetPagingInfo(PageSize, PageIndex, "", "NewsColumn in (6,7,8,9,10,11,12)", "", ref this._recordCount);
            this.Pager1.RecordCount = this._recordCount;
            rpt.DataSource = dtNews;
            rpt.DataBind();
        }
        #endregion

        protected int _recordCount = -1;

        //查看是否是头条或者标题图片新闻
        protected string ShowHot(int number)
        {
            String Show = string.Empty;
            // Any value other than 1 or 0 returns an empty string.
            if (number == 1)
            {
                Show = "是";
            }
            else if (number == 0)
            {
                Show = "否";
            }
            return Show;
        }

        //转换最后修改时间
        protected string changetodatetime(string datetimestr)
        {
            // An empty string returns the fixed text. Any other text goes through
            // Convert.ToDateTime, which throws if it is not a date.
            if (datetimestr != string.Empty)
            {
                return pa.DateDiff(Convert.ToDateTime(datetimestr));
            }
            else
            {
                return "未修改";
            }
        }

        /// <summary>
        /// 根据新闻标题进行搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (this.Tb_SelectText.Text.Length > 0)
            {
                // Doubling single quotes keeps the typed text inside the SQL string literal of the
                // like clause, for example O'Neil becomes O''Neil.
                string k = this.Tb_SelectText.Text.Replace("'", "''");
                BindForAllNews(this.Pager1.CurrentPageIndex, this.Pager1.PageSize, "", "NewsColumn in (6,7,8,9,10,11,12) and NewsTitle like '%" + k + "%'", "");
            }
            else
            {
                // An empty box falls back to the unfiltered column list.
                this.BindForAllNews(this.Pager1.CurrentPageIndex, this.Pager1.PageSize);
            }
        }
    }
}
