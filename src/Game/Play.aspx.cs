/*
 * Game play page: shows one game picked by the "id" query value, along with its developer's
 * profile and a paged list of comments. On first load BindinGamesPinglun fills the comment
 * Repeater, and BindinForGameInfo fills the public fields the markup reads. An id of zero or less,
 * or an id with no game, redirects to the error page with Errid=1. On postbacks only the
 * AjaxPager's page-change delegate is wired, so paging rebinds the comments. MyNumber is set to
 * the logged-in user's number only when the session token checks out; otherwise it stays -1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AspNetAjaxPager;
using AspNetAjaxPager.Delegate;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using raltarex.PassComment;


namespace raltarex.Game
{
    public class Play : System.Web.UI.Page
    {
        protected Repeater RepeaterForPl;
        protected HtmlGenericControl Div1;
        protected AjaxPager Pager1;

        #region 公开变量

        /// <summary>
        /// Public fields read by the markup; they keep these initial values when no game is bound.
        /// </summary>
        public string GameUrl = string.Empty;
        public int GameWidht = -1;
        public int GameHigth = -1;
        public string GameName = string.Empty;
        public string GameType = string.Empty;
        public string Timer = string.Empty;
        public string Gameabout = string.Empty;

        public int GameId = -1;
        public int MyNumber = -1;
        public int LastAllPF = -1;

        public string DepName = string.Empty;
        public string DepPIC = string.Empty;

        public string lastlogin = string.Empty;

        public IsLogin il = new IsLogin();
        public PublicAcc pa = new PublicAcc();

        #endregion

        #region 内部变量

        protected int _id = -1;
        protected int _recordCount = -1;
        protected int _Gid = -1;
        protected int _Mynumber = -1;

        #endregion

        #region 公开参数

        /// <summary>
        /// Cached "id" query value; a missing or non-numeric value becomes 0, which fails every id
        /// &gt; 0 check.
        /// </summary>
        protected virtual int id
        {
            get
            {
                if (_id == -1)
                {
                    int.TryParse(Request.QueryString["id"], out _id);
                }
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        protected virtual int recordCount
        {
            get
            {
                return _recordCount;
            }
        }

        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // Comments are bound before the game info, so the comment step runs even for an id
                // that will redirect; that step itself skips ids of zero or less.
                this.BindinGamesPinglun(Pager1.CurrentPageIndex, Pager1.PageSize);
                this.BindinForGameInfo();
            }
            else
            {
                // Only postbacks attach the delegate, so a paging request calls BindinGamesPinglun
                // with the new page index.
                this.Pager1.OnPageIndexChanged = new PageIndexChangedDelegate(this.BindinGamesPinglun);
            }
            
        }

        /// <summary>
        /// 绑定到游戏详细数据
        /// </summary>
        public void BindinForGameInfo() 
        {
            if (id > 0)
            {
                GameInfo gi = new GameInfo();

                if (gi.GetInfo(id) != null)
                {
                    MGameInfo mgi = gi.GetInfo(id);

                    this.GameUrl = mgi.GameAddress;
                    GameWidht = mgi.GameWidth;
                    GameHigth = mgi.GameHight;
                    this.GameName = mgi.GameName;
                    this.GameType = mgi.GameType;
                    this.Timer = pa.DateDiff(mgi.CreateTime);
                    this.Gameabout = mgi.GameAbout;
                    this.GameId = mgi.ID;
                    // Saves this game's address under LastUrl, the same session key AccUpGame sets
                    // before sending users to /Login/.
                    Session["LastUrl"] = "/Game/Play.aspx?id="+GameId;

                    Page.Title = GameName + "-" + GameType + "-星河silverlight小游戏";

                    // The game's score total, computed by PublicAcc.GetGamePinfeng from the game
                    // id.
                    LastAllPF = pa.GetGamePinfeng(GameId);

                    // Same token check as the master page header: MyNumber is set only when the
                    // stored user token equals the hash of the session name and number.
                    if (Session["Login"] == "Congratulated")
                    {
                        string tokens;
                        tokens = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
                        tokens = FormsAuthentication.HashPasswordForStoringInConfigFile(tokens, "MD5").ToLower().Substring(0,32);
                        User us = new User();
                        if(us.GetInfoByUserName(Session["UserName"].ToString()).Token == tokens)
                        {
                            MUser info = us.GetInfoByUserName(Session["UserName"].ToString());
                            MyNumber = info.Number;
                        }

                    }

                    //获得开发者信息
                    Pass_UserInfo pu = new Pass_UserInfo();
                    // The developer is the game's UserNumber; that user's Pass_Name becomes
                    // DepName.
                    MPass_UserInfo mpu = pu.GetInfoByPK(gi.GetInfo(id).UserNumber);
                    DepName = mpu.Pass_Name;

                    AllUserInfos auss = new AllUserInfos(gi.GetInfo(id).UserNumber);
                    DepPIC = auss.GetUserImgUrl();

                    // The developer's ModifyTime is shown as last login, as relative text from
                    // PublicAcc.DateDiff.
                    lastlogin = pa.DateDiff(Convert.ToDateTime(mpu.ModifyTime));

                }
                else
                {
                    Response.Redirect("/Err/ErrMsg.aspx?Errid=1");
                }
            }
            else 
            {
                Response.Redirect("/Err/ErrMsg.aspx?Errid=1");
            }
            
        }

        #region 游戏参数

        /// <summary>
        /// Cached "Gameid" query value, read the same way as id.
        /// </summary>
        protected virtual int Gid
        {
            get
            {
                if (_Gid == -1)
                {
                    int.TryParse(Request.QueryString["Gameid"], out _Gid);
                }
                return _Gid;
            }
            set
            {
                _Gid = value;
            }
        }

        /// <summary>
        /// Cached "MyNumber" query value, read the same way as id; it is separate from the public
        /// MyNumber field set by the token check.
        /// </summary>
        protected virtual int Mynumber
        {
            get
            {
                if (_Mynumber == -1)
                {
                    int.TryParse(Request.QueryString["MyNumber"], out _Mynumber);
                }
                return _Mynumber;
            }
            set
            {
                _Mynumber = value;
            }
        }

        public string _odb = "asc";

        #endregion

        /// <summary>
        /// 绑定到游戏评论数据集
        /// </summary>
        /// <param name="PageIndex">指向当前页码数</param>
        /// <param name="PageSize">指向当前页的项数</param>
        public void BindinGamesPinglun(int PageIndex, int PageSize)
        {
            // Comments are matched by BBS_ID equal to the page id. The total comes back by ref in
            // _recordCount and is passed to the pager so it can size itself.
            if (id > 0)
            {
                BBSAll ba = new BBSAll();
                DataTable dt = ba.GetPagingInfo(6, PageIndex, "", "BBS_ID=" + id, "", ref  _recordCount);

                Pager1.RecordCount = _recordCount;

                this.RepeaterForPl.DataSource = dt;
                this.RepeaterForPl.DataBind();
            }

        }

    }


}
