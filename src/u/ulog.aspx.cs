/*
 * User log page: shows one log entry picked by the "logid" query value, its paged comments, a
 * sidebar for the log's author and an add-friend button. On first load it binds the comments, then
 * the log, then the sidebar. BindthelistLog replaces UserNumber with the log's author, so the
 * sidebar follows the log rather than any "Unum" in the address. A missing or invalid logid
 * redirects to the error page with Errid=4. Postbacks only wire the pager delegate, and the
 * add-friend handler rebinds the log first to recover the author before checking the session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using raltarex.PassComment;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.Model;
using AspNetAjaxPager;
using AspNetAjaxPager.Delegate;

namespace raltarex.u
{
    public class ulog : System.Web.UI.Page
    {
        protected ImageButton ImageButton_ZSindex;
        protected ImageButton ImageButton_SendMsg;
        protected ImageButton ImageButton_AddFriend;
        protected ImageButton ImageButton_Guanzhu;
        protected Repeater RepeaterForLog;
        protected Repeater RepeaterForPL;
        protected AjaxPager Pager1;
        protected Literal Literal1;

        public IsLogin il = new IsLogin();
        public PublicAcc pa = new PublicAcc();
        public ubbtoother ut = new ubbtoother();

        /// <summary>
        /// MySessionNumber is set only in the add-friend handler; au, UserPicURL, userName and
        /// PubNumber are filled by BindintheLeftInfo.
        /// </summary>
        public int MySessionNumber = -1;
        public string  UserPicURL = string.Empty;
        public string userName = string.Empty;
        public AllUserInfos au;
        public int PubNumber = -1;
        #region 内私有部变量

        protected int _UserNumber = -1;
        protected int _logid = -1;
        protected int _recordCount = -1;

        #endregion

        #region 公私有变量参数部
        /// <summary>
        /// Starts from the "Unum" query value, but BindthelistLog overwrites it with the log's
        /// author.
        /// </summary>
        protected virtual int UserNumber
        {
            get
            {
                if (_UserNumber == -1)
                {
                    int.TryParse(Request.QueryString["Unum"], out _UserNumber);
                }
                return _UserNumber;
            }
            set
            {
                _UserNumber = value;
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
        /// Cached "logid"; a missing or non-numeric value gives 0, which leads to the Errid=4
        /// redirect.
        /// </summary>
        protected virtual int logid
        {
            get
            {
                if (_logid == -1)
                {
                    int.TryParse(Request.QueryString["logid"], out _logid);
                }
                return _logid;
            }
            set
            {
                _logid = value;
            }
        }
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // Comments are bound before the log, so they are bound even for a logid that then
                // redirects; BindinGamesPinglun skips ids of zero or less by itself.
                this.BindinGamesPinglun(Pager1.CurrentPageIndex, Pager1.PageSize);
                this.BindthelistLog();
                this.BindintheLeftInfo();
            }
            else
            {
                // Only postbacks attach the delegate, so a paging request calls BindinGamesPinglun
                // with the new page index.
                this.Pager1.OnPageIndexChanged = new PageIndexChangedDelegate(this.BindinGamesPinglun);

            }
        }


        /// <summary>
        /// 通过索引ID获得或设定详细内容
        /// </summary>
        public void BindthelistLog()
        {

            if (logid > 0)
            {

                Log mlog = new Log();
                // The log's MyNumber is its author; assigning it here gives BindintheLeftInfo and
                // the add-friend handler the author's number.
                UserNumber = mlog.GetInfo(logid).MyNumber;
                
                // A list filtered to this ID is bound so the Repeater template can render the log.
                DataTable dt = mlog.GetListInfo(1, "", "ID=" + logid, "");

                this.RepeaterForLog.DataSource = dt;
                this.RepeaterForLog.DataBind();
            }
            else
            {
                Response.Redirect("/Err/ErrMsg.aspx?Errid=4");
            }

        }

        /// <summary>
        /// 左边栏用户的信息
        /// </summary>
        public void BindintheLeftInfo()
        {
            // For a number of zero or less nothing is set, so the sidebar fields keep their
            // defaults.
            if (UserNumber > 0)
            {
                au = new AllUserInfos(UserNumber);
                UserPicURL = au.GetUserImgUrl();
                userName = au.GetName();
                PubNumber = UserNumber;
            }
        }

        /// <summary>
        /// 绑定到游戏评论数据集
        /// </summary>
        /// <param name="PageIndex">指向当前页码数</param>
        /// <param name="PageSize">指向当前页的项数</param>
        public void BindinGamesPinglun(int PageIndex, int PageSize)
        { 
        
            if (logid > 0)
            {
                BBSAll ba = new BBSAll();
                // The same BBSAll query Play uses, filtered by BBS_ID equal to the log id. The
                // total returns through _recordCount for the pager.
                DataTable dt = ba.GetPagingInfo(6, PageIndex, "", "BBS_ID=" + logid, "", ref  _recordCount);

                Pager1.RecordCount = _recordCount;

                this.RepeaterForPL.DataSource = dt;
                this.RepeaterForPL.DataBind();
            }
        }

        protected void ImageButton_AddFriend_Click(object sender, ImageClickEventArgs e)
        {
            BindthelistLog();//日志的作者，地址里可能没有 Unum
            // A guest gets only the login prompt. The sidebar is rebound in every branch because
            // page fields are rebuilt on each request, and the first-load binding does not run on
            // this postback.
            if (Session["Login"] == "Congratulated")
            {
                MySessionNumber = Convert.ToInt32(Session["UserNumber"]);
                // Adding yourself is refused; the log's author is compared with the session
                // number.
                if (UserNumber != MySessionNumber)
                {
                    Main_Friend mainfri = new Main_Friend();
                    MMain_Friend mainfriinfo = new MMain_Friend();

                    mainfriinfo.My_Number = MySessionNumber;
                    mainfriinfo.Friend_Number = UserNumber;
                    mainfriinfo.Friend_Type = 1;

                    // Only this direction of the pair is checked. For example, user 5 adding 9
                    // looks for My_Number=5 and Friend_Number=9 and ignores an existing row for 9
                    // adding 5.
                    if (mainfri.GetListInfo(1000, "", "My_Number=" + MySessionNumber + " and Friend_Number=" + UserNumber, "").DefaultView.Count == 0)
                    {
                        if (mainfri.InsertInfo(mainfriinfo) > 0)
                        {
                            // The alert script goes into Literal1 rather than Response.Write, so
                            // it renders inside the page markup.
                            this.Literal1.Text = RaltaRex.BaseClass.PublicCommon.ScriptHelper.GetAlertAndBack("添加成功！");
                            BindintheLeftInfo();
                        }
                        else
                        {
                            this.Literal1.Text = RaltaRex.BaseClass.PublicCommon.ScriptHelper.GetAlertAndBack("添加失败！");
                            BindintheLeftInfo();
                        }
                    }
                    else
                    {
                        this.Literal1.Text = RaltaRex.BaseClass.PublicCommon.ScriptHelper.GetAlertAndBack("他/她已经是你的好友了，不用重复添加！");
                        BindintheLeftInfo();
                    }
                }
                else
                {
                    this.Literal1.Text = RaltaRex.BaseClass.PublicCommon.ScriptHelper.GetAlertAndBack("不能加自己为好友！");
                    BindintheLeftInfo();
                }
            }
            else
            {
                this.Literal1.Text = RaltaRex.BaseClass.PublicCommon.ScriptHelper.GetAlertAndBack("请先登录，在进行操作！");
                BindintheLeftInfo();
            }
        }
    }
}
