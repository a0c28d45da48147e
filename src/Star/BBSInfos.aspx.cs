/*
 * Topic page that shows one forum post with its replies. On first load it stores its URL as
 * LastUrl2 for the login page, then binds the topic itself and a paged list of direct replies
 * (rows whose StarRpt equals the topic id). ShowCZ1 then decides whether the current user may
 * manage the topic, and carries out delete or edit actions taken from the query string. Each reply
 * row gets its own nested repeater of replies to that reply through ItemDataBound. Postbacks only
 * set the pager's callback to the reply binder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.Star
{
    public partial class BBSInfos : System.Web.UI.Page
    {
        protected global::System.Web.UI.WebControls.Repeater RepeaterForBBslistTop1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl showchaozuo;
        protected global::System.Web.UI.WebControls.Repeater RepeaterForBBSlistALL;
        protected global::AspNetAjaxPager.AjaxPager Pager1;
        protected global::System.Web.UI.WebControls.Literal ltlTip;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelYC;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AllTolID;

        public int lastnumbers;

        public raltarex.PassComment.IsLogin il = new raltarex.PassComment.IsLogin();
        public raltarex.PassComment.AllUserInfos Ai = new raltarex.PassComment.AllUserInfos();
        public raltarex.PassComment.PublicAcc Pa = new raltarex.PassComment.PublicAcc();

        /// <summary>
        /// FlowNumber and bigenNumber hold the page size and page index from the last reply bind;
        /// both are -1 before any bind.
        /// </summary>
        public int FlowNumber = -1;
        public int bigenNumber = -1;
        #region 变量属性

        protected int _bbsid = -1;
        /// <summary>
        /// 主题帖ID
        /// </summary>
        protected virtual int BBsid
        {
            get
            {

                // Same -1 sentinel as the other ids: a missing or non-numeric BBsid parses to 0
                // and stays cached.
                if (_bbsid == -1)
                {
                    int.TryParse(Request.QueryString["BBsid"], out _bbsid);
                }
                return _bbsid;
            }
            set { _bbsid = value; }
        }


        protected int _delid = -1;
        /// <summary>
        /// 删评论id
        /// </summary>
        protected virtual int Delid
        {
            get
            {

                // Delid stays 0 when delid is absent, which skips the reply-delete branch in
                // ShowCZ1.
                if (_delid == -1)
                {
                    int.TryParse(Request.QueryString["delid"], out _delid);
                }
                return _delid;
            }
            set { _delid = value; }
        }


        protected int _modid = -1;
        /// <summary>
        /// 修改评论id
        /// </summary>
        protected virtual int Modid
        {
            get
            {

                if (_modid == -1)
                {
                    int.TryParse(Request.QueryString["modid"], out _modid);
                }
                return _modid;
            }
            set { _modid = value; }
        }


        protected string _act = string.Empty;
        /// <summary>
        /// 删除或修改的ACC
        /// </summary>
        protected virtual string Act
        {
            get
            {
                // Act and ActT read the query string again on every get, so a value given through
                // the setter is replaced on the next read.
                return _act = Request.QueryString["AC"];
            }
            set { _act = value; }
        }

        protected string _actt = string.Empty;
        /// <summary>
        /// 删除或修改的ACC
        /// </summary>
        protected virtual string ActT
        {
            get
            {
                return _actt = Request.QueryString["ACC"];
            }
            set { _actt = value; }
        }

        protected int _SessionNumber = -1;
        /// <summary>
        /// Session里番号
        /// </summary>
        protected virtual int SessionNumber
        {
            get
            {
                if (_SessionNumber == -1)
                {
                    // Convert.ToInt32 turns a missing session value into 0, so a visitor who is
                    // not logged in gets SessionNumber 0 and no management rights.
                    _SessionNumber = Convert.ToInt32(Session["UserNumber"]);
                }
                return _SessionNumber;
            }
            set { _SessionNumber = value; }
        }

        protected int _recordCount = -1;
        /// <summary>
        /// 获取分页总数
        /// </summary>
        protected virtual int recordCount
        {
            get
            {
                return _recordCount;
            }
        }
        #endregion

        #region 加载
        /// <summary>
        /// 页加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // For example, BBsid=12 stores /Star/BBSInfos.aspx?BBsid=12, where the login page
                // sends the user back after a name login.
                Session["LastUrl2"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath + "?BBsid=" + this.BBsid;//放置返回的链接
                this.BinDForFristFlow();//绑定最开始一楼主贴信息[一行1条]
                this.BindForHF_LZ(this.Pager1.CurrentPageIndex, this.Pager1.PageSize);
                // ShowCZ1 runs after both binds; on a successful delete or an edit request it
                // redirects, which ends the request.
                ShowCZ1();
                if (BBsid > 0)
                {
                    RaltaRex.BaseClass.BLL.Star_BBS starbbs = new RaltaRex.BaseClass.BLL.Star_BBS();
                    RaltaRex.BaseClass.BLL.Star_Main starmain = new RaltaRex.BaseClass.BLL.Star_Main();
                    // The star id comes from the topic row and is then used to look up the star's
                    // title for the page title.
                    starname = starmain.GetInfo(starbbs.GetInfo(BBsid).StarID).StarTitle;//星球名称
                    this.Page.Title = starname + " - " + starbbs.GetInfo(BBsid).BBsTitle + "-星岸银河社区总部";
                    starid = starbbs.GetInfo(BBsid).StarID.ToString();
                }
            }
            else
            {
                // The callback is set again on every postback so that pager events rebind the
                // replies.
                this.Pager1.OnPageIndexChanged = new AspNetAjaxPager.Delegate.PageIndexChangedDelegate(BindForHF_LZ);
            }
        }
        #endregion

        #region 区分显示操作按纽1
        /// <summary>
        /// 显示操作按纽1
        /// </summary>
        protected void ShowCZ1()
        {
            // Only a logged-in user reaches the permission checks; PanelYC holds "1" when
            // management is allowed and "0" otherwise.
            if (SessionNumber > 0)
            {
                try
                {
                    //打开显示操作项
                    RaltaRex.BaseClass.BLL.Star_Box starbox = new RaltaRex.BaseClass.BLL.Star_Box();
                    RaltaRex.BaseClass.BLL.Star_BBS starbbs = new RaltaRex.BaseClass.BLL.Star_BBS();
                    int starnumber = starbbs.GetInfo(BBsid).StarID;
                    // Management is allowed when StarIBoxForthisNumberLever is positive for this
                    // star and user, when the user's level is at least 3 (the administrator label
                    // on the account page), or when the user wrote the topic.
                    if (Pa.StarIBoxForthisNumberLever(starnumber, SessionNumber) > 0 || Pa.GetNumberToUser(SessionNumber).Userlevel >= 3 || SessionNumber == starbbs.GetInfo(BBsid).MyNumber)
                    {
                        showchaozuo.Visible = true;
                        PanelYC.InnerText = "1";

                        // Deleting the topic needs AC=Del and a token equal to Pa.Token().
                        if (Act == "Del" && Request.QueryString["token"] == Pa.Token())
                        {//删除主题
                            try
                            {
                                starbbs.DeleteInfo(BBsid);
                                // After the topic row is deleted, rows whose StarRpt equals the
                                // topic id (its direct replies) are deleted too.
                                starbbs.DelBBS("Star_BBS", "StarRpt=" + BBsid);
                                ltlTip.Text = ScriptHelper.GetAlertAndBack("删除成功！");
                                // Response.Redirect ends the request with ThreadAbortException.
                                // The when filter lets that exception pass instead of treating it
                                // as a failed delete, and the user ends up on the star page.
                                Response.Redirect("/Star/StarInfos.aspx?Starid=" + starnumber);
                            }
                            catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                            {
                                ltlTip.Text = ScriptHelper.GetAlertAndBack("删除不成功！");
                            }
                        }

                        if (Act == "Mod")
                        {
                            // An edit request needs only management rights; no token is checked.
                            Response.Redirect("/Star/ModBBSInfos.aspx?BBsid=" + BBsid);
                        }

                        // The null-conditional makes a missing reply compare null with BBsid, so
                        // only an existing reply whose StarRpt is this topic qualifies. For
                        // example, delid=57 under BBsid=12 needs row 57 to have StarRpt 12.
                        if (Delid > 0 && starbbs.GetInfo(Delid)?.StarRpt == BBsid)//只删本主题下的回复
                        {

                            if (ActT == "Dels" && Request.QueryString["token"] == Pa.Token())
                            {
                                try
                                {
                                    starbbs.DeleteInfo(Delid);
                                    // Replies to the deleted reply, i.e. rows with StarRpt equal
                                    // to Delid, are removed as well.
                                    starbbs.DelBBS("Star_BBS", "StarRpt=" + Delid);
                                    ltlTip.Text = ScriptHelper.GetAlertAndBack("删除成功！");

                                    Response.Redirect("/Star/BBSInfos.aspx?BBsid=" + BBsid);
                                }
                                catch
                                {
                                    ltlTip.Text = ScriptHelper.GetAlertAndBack("删除不成功！");
                                }
                            }

                        }
                    }
                    else
                    {
                        PanelYC.InnerText = "0";
                        showchaozuo.Visible = false;
                    }

                }
                catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                {
                    // Any other exception in the block, for example a failed lookup of the topic,
                    // turns management mode off and shows the failure alert.
                    PanelYC.InnerText = "0";
                    ltlTip.Text = ScriptHelper.GetAlertAndBack("删除不成功！");
                }
            }
            else
            {

                PanelYC.InnerText = "0";
            }
        }
        #endregion

        #region 绑定最开始一楼主贴信息[一行1条]
        public void BinDForFristFlow()
        {
            Star_BBS sobj = new Star_BBS();
            // Filtering on ID returns the topic as a list that holds at most that one row.
            List<MStar_BBS> mobj = sobj.GetListInfo(1, "ID=" + this.BBsid, "");
            this.RepeaterForBBslistTop1.DataSource = mobj;
            this.RepeaterForBBslistTop1.DataBind();//绑定最开始主题信息
        }
        #endregion

        #region 绑定评论信息
        /// <summary>
        /// 绑定评论信息
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>

        public void BindForHF_LZ(int PageIndex, int PageSize)
        {
            Star_BBS s_BBS = new Star_BBS();
            FlowNumber = PageSize;
            bigenNumber = PageIndex;
            // For topic 12 the filter is StarRpt=12, so only direct replies are paged; the total
            // also goes to AllTolID for display.
            DataTable dt = s_BBS.GetPagingInfo(PageSize, PageIndex, "", "StarRpt=" + this.BBsid.ToString(), "", ref _recordCount);
            this.Pager1.RecordCount = _recordCount;
            AllTolID.InnerText = this.Pager1.RecordCount.ToString();
            this.RepeaterForBBSlistALL.DataSource = dt;
            this.RepeaterForBBSlistALL.DataBind();
        }

        /// <summary>
        /// One shared instance serves the nested query of every reply row.
        /// </summary>
        private Star_BBS starbbsobj2 = new Star_BBS();

        public int i = -1;
        public int[] lastnumber = new int[300];

        protected string starname = string.Empty;
        protected string starid = string.Empty;
        #endregion

        #region 绑定评论的回复信息[遍历显示]
        /// <summary>
        /// 绑定评论的回复信息[遍历显示]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RepeaterForBBSlistALL_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only item and alternating rows carry a DataRowView; header and footer rows are
            // skipped. The non-short-circuit | gives the same result here as ||.
            if (e.Item.ItemType == ListItemType.Item | e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Repeater rptnr = (Repeater)e.Item.FindControl("RepeaterForBBSlistRPTZ");
                DataRowView drv = (DataRowView)e.Item.DataItem;
                int bbsid = Convert.ToInt32(drv["ID"]);

                // Runs one query per reply row, fetching rows whose StarRpt is that reply's ID,
                // ordered by CreateTime ascending.
                rptnr.DataSource = starbbsobj2.GetListInfo(100, "", "StarRpt=" + bbsid, " CreateTime asc");
                rptnr.DataBind();
            }
        }

        #endregion
    }
}
