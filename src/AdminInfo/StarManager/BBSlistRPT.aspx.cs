/*
 * Lists board posts for an administrator in a repeater paged by Pager1, and deletes one post when
 * the query string carries a positive starid and a token equal to pa.Token(). The first request
 * may delete, then binds a page ordered by CreateTime. Postbacks only choose what the pager runs
 * on a page change, so paging keeps the search filter while the search box has text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using raltarex.PassComment;

namespace raltarex.AdminInfo.StarManager
{
    public partial class BBSlistRPT : System.Web.UI.Page
    {
        protected int _BBsid = -1;

        #region 页面加载和初始化

        protected void Page_Init(object sender, EventArgs e)
        {
            // The redirect runs during Init, so a session whose "enter" entry does not compare
            // equal to the marker string never reaches Page_Load or the delete.
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }

        /// <summary>
        /// Parses starid only while the field still holds -1. TryParse writes 0 on failure, so a
        /// missing or non-numeric starid leaves 0, is not parsed again, and fails the BBsid &gt; 0
        /// test that guards deletion.
        /// </summary>
        protected virtual int BBsid
        {
            get
            {
                if (_BBsid == -1)
                {
                    int.TryParse(Request.QueryString["starid"], out _BBsid);
                }

                return _BBsid;
            }
            set
            {
                _BBsid = value;
            }
        }

        protected raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();

        /// <summary>
        /// Maps 1 to "是" and 0 to "否"; any other number yields an empty string.
        /// </summary>
        protected string ShowHot(int number)
        {
            string str = string.Empty;
            if (number == 1)
            {
                str = "是";
            }
            else if (number == 0)
            {
                str = "否";
            }

            return str;
        }

        /// <summary>
        /// Empty input gives the fixed "未修改" text. Any other string goes through
        /// Convert.ToDateTime, which throws on text it cannot parse, before pa.DateDiff formats the
        /// result.
        /// </summary>
        protected string changetodatetime(string datetimestr)
        {
            if (datetimestr!=string.Empty)
            {
              return pa.DateDiff(Convert.ToDateTime(datetimestr));
            }
            else
            {
                return "未修改";
            }
        }

        protected virtual int recordCount
        {
            get
            {
                return _recordCount;
            }
        }

        /// <summary>
        /// Stays -1 until a bind fills it through the ref argument of GetPagingInfo.
        /// </summary>
        protected int _recordCount = -1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (BBsid > 0 && Request.QueryString["token"] == pa.Token())
                {
                  
                   Session["accback2"] =System.Web. HttpContext.Current.Request.Url.AbsolutePath;

                    delBBsInfo(BBsid);
                }
                // Runs after any deletion, so its CreateTime-ordered result replaces what
                // delBBsInfo bound.
                BindForAllBBs(Pager1.CurrentPageIndex, Pager1.PageSize);
                
            }
            else if (Tb_SelectText.Text.Length > 0)
            {
                // The handler is reassigned on every postback, so what a page change runs follows
                // the search box: with text present it reruns the LIKE search at the new page
                // index.
                Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                Pager1.OnPageIndexChanged = new AspNetAjaxPager.Delegate.PageIndexChangedDelegate(this.BindForAllBBs);
            }
        }
        #endregion

        #region 删除信息

        protected void delBBsInfo(int id)
        {
            Star_BBS starbbs = new Star_BBS();
            if (starbbs.DeleteInfo(id))
            {
                BindForAllBBs(Pager1.CurrentPageIndex, Pager1.PageSize, "", "", "");
            }
            else
            {
                ltlTip.Text = ScriptHelper.GetAlertAndBack("数据不存在！");
            }
        }

        #endregion

        #region 绑定数据
        public void BindForAllBBs(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            Star_BBS starbbs = new Star_BBS();
            // PageSize is passed before PageIndex. The total matching row count comes back through
            // the ref argument and becomes the pager's record count.
            DataTable dt = starbbs.GetPagingInfo(PageSize, PageIndex, field, condetion, orderby, ref _recordCount);
            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;
            rpt.DataBind();
        }

        public void BindForAllBBs(int PageIndex, int PageSize)
        {
            //加载数据
            Star_BBS starbbs= new Star_BBS();
            DataTable dt = starbbs.GetPagingInfo(PageSize, PageIndex, "", "", "CreateTime asc", ref _recordCount);
            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;
            rpt.DataBind();
        }
        #endregion

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (Tb_SelectText.Text.Length > 0)
            {
                // Doubling apostrophes keeps the text inside the SQL string literal: O'Neil
                // becomes BBsNr like '%O''Neil%'.
                string TextWhere = Tb_SelectText.Text.Replace("'", "''");
                BindForAllBBs(Pager1.CurrentPageIndex, Pager1.PageSize, "", "BBsNr like '%" + TextWhere + "%'", "");
            }
            else
            {
                // An empty box falls back to the unfiltered CreateTime order.
                BindForAllBBs(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
        }
    }
}
