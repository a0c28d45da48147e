/*
 * Shows a user's public page for the number in the Unum query string. The left panel's picture URL
 * and name come from AllUserInfos, and the user's log entries are paged into RepeaterForLog. The
 * first load binds both; on postbacks the pager calls BindthelistLog for page changes. The
 * add-friend button requires a login and refuses self and existing friendships. Otherwise it
 * inserts a Main_Friend row, and it reports every outcome through an alert-and-back script in
 * Literal1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.BLL;
using raltarex.PassComment;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.u
{
    public partial class Default : System.Web.UI.Page
    {
        public IsLogin il = new IsLogin();
        public PublicAcc pa = new PublicAcc();
        public ubbtoother ut = new ubbtoother();
        public int MySessionNumber = -1;
        public string UserPicURL = string.Empty;
        public string userName = string.Empty;
        public int PubNumber = -1;

        /// <summary>
        /// -1 marks "not parsed yet". A missing or non-numeric Unum caches 0, which makes both bind
        /// methods skip their work.
        /// </summary>
        protected int _UserNumber = -1;
        protected virtual int UserNumber
        {
            get {
                if (_UserNumber == -1)
                {
                    int.TryParse(Request.QueryString["Unum"], out _UserNumber);
                }
                return _UserNumber; }
            set { _UserNumber = value; }
        }
        protected int _recordCount = -1;
        protected virtual int recordCount { get { return _recordCount; } }
        public AllUserInfos au;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //bind数据
                BindintheLeftInfo();
                //数据绑定
                BindthelistLog(Pager1.CurrentPageIndex, Pager1.PageSize);

            }
            else
            {
                Pager1.OnPageIndexChanged = new AspNetAjaxPager.Delegate.PageIndexChangedDelegate(BindthelistLog);
            }
        }
        public void BindintheLeftInfo()
        {
            if (UserNumber > 0)
            {
                au = new AllUserInfos(UserNumber);
                UserPicURL = au.GetUserImgUrl();
                userName = au.GetName();
                 
                PubNumber = UserNumber;
            }
        }
        #region 数据绑定
        public void BindthelistLog(int PageIndex, int PageSize)
        {
            if (UserNumber > 0)
            {
                Log log = new Log();
                // Filters logs by the page owner's number and writes the total row count through
                // ref, so the pager receives the total.
                DataTable dt = log.GetPagingInfo(6, PageIndex, "", "MyNumber=" + UserNumber, "", ref _recordCount);
                Pager1.RecordCount = _recordCount;
                RepeaterForLog.DataSource = dt;
                RepeaterForLog.DataBind();
            }
        }
        

        #endregion
        #region 增加好友
        protected void ImageButton_AddFriend_Click(object sender, ImageClickEventArgs e)
        {
            if (Session["Login"] == "Congratulated")
            {
                MySessionNumber = Convert.ToInt32(Session["UserNumber"]);
                // For example, a viewer with session number 5 on a page with Unum=5 gets the
                // cannot-add-yourself alert.
                if (UserNumber != MySessionNumber)
                {
                    Main_Friend main_Friend = new Main_Friend();
                    RaltaRex.BaseClass.Model.MMain_Friend Mmain = new RaltaRex.BaseClass.Model.MMain_Friend();
                    Mmain.My_Number =MySessionNumber;
                    Mmain.Friend_Number = UserNumber;
                    Mmain.Friend_Type = 1;
                    // Only a pair in this direction counts as already friends. A reverse row,
                    // where the other user lists this one, does not block the insert.
                    if (main_Friend.GetListInfo(1000, "", "My_Number=" + MySessionNumber + " and Friend_Number=" + UserNumber, "").DefaultView.Count == 0)
                    {
                       
                        if (main_Friend.InsertInfo(Mmain) > 0)
                        {
                            Literal1.Text=ScriptHelper.GetAlertAndBack("添加成功！");
                            // UserPicURL, userName and PubNumber last only one request, and
                            // Page_Load fills them only on the first load. Every branch of this
                            // postback handler therefore rebinds them before the page renders.
                            BindintheLeftInfo();
                        }
                        else 
                        {
                            Literal1.Text = ScriptHelper.GetAlertAndBack("添加失败！");
                            BindintheLeftInfo();
                        }
                    }
                    else
                    {
                        Literal1.Text = ScriptHelper.GetAlertAndBack("他/她已经是你的好友了，不用重复添加！");
                        BindintheLeftInfo();
                    }
                   
                }
                else
                {
                    Literal1.Text = ScriptHelper.GetAlertAndBack("不能加自己为好友！");
                    BindintheLeftInfo();
                }

            }
            else
            {
                Literal1.Text = ScriptHelper.GetAlertAndBack("请先登录，在进行操作！");
                BindintheLeftInfo();
            }
        }
        #endregion
    }
}
