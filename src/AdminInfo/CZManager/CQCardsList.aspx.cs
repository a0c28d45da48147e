/*
 * Admin page for prepaid cards. Page_Init turns away sessions without the admin flag. On first
 * load Page_Load can delete one card named in the query string, when the token matches, and then
 * binds a 20-row page of cards to the repeater. The search button and the pager share the two
 * BindForAllCards overloads, and the pager's handler is swapped on each postback so that paging
 * keeps a search filter. The batch button inserts up to 500 cards of value 30, 50 or 100; each
 * card takes the CardID after the current top one and a random password from CreatePWD, which
 * draws characters through NextSecureInt.
 */
using System;
using System.Data;
using System.Security.Cryptography;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.AdminInfo.CZManager
{
    public partial class CQCardsList : System.Web.UI.Page
    {

        /// <summary>
        /// Card id from the starid query string, cached after the first read. -1 means not yet
        /// read; a missing or non-numeric value leaves 0 after TryParse.
        /// </summary>
        protected int _Cardid = -1;
        protected raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();
        /// <summary>
        /// Total row count that GetPagingInfo reports through its ref argument; it is copied to the
        /// pager's RecordCount.
        /// </summary>
        protected int _recordCount = -1; 
        /// <summary>
        /// Count and face value of the last batch request, set by bt_CountAddCKD_Click; both stay
        /// -1 until a batch is submitted.
        /// </summary>
        public int LastNumbe=-1;
        public int CardMoney =-1;

        /// <summary>
        /// One generator shared by all requests; NextSecureInt locks on it around each GetBytes
        /// call.
        /// </summary>
        private static readonly RNGCryptoServiceProvider secureRandom = new RNGCryptoServiceProvider();
			
			
        #region  页面初始化反应事件

        protected void Page_Init(object sender, EventArgs e)
        {

            // This runs in Page_Init, so an unauthenticated request is redirected before Page_Load
            // can delete cards or a button handler can generate them.
            if (Session["enter"] != "Congratulated")
            {//未通过权限认证
                Response.Redirect("/Admin/");//返回后台登陆界面

                return;
            }
        }
        #region  属性封装


        protected virtual int Cardid
        {
            get
            {
                if (_Cardid == -1)
                {
                    int.TryParse(Request.QueryString["starid"], out _Cardid);
                }
                return _Cardid;
            }
            set
            {
                _Cardid = value;
            }
        }
        /// <summary>
        /// 转化是与否
        /// </summary>
        /// <returns></returns>
        protected string ShowHot(int number)
        {
            string result = string.Empty;
            // Any value other than 1 or 0 gives an empty string.
            if (number == 1)
            {
                result = "是";
            }
            else if (number == 0)
            {
                result = "否";
            }
            return result;
        }
        /// <summary>
        /// 时间格式转换
        /// </summary>
        /// <param name="datetimestr"></param>
        /// <returns></returns>
        protected string changetodatetime(string datetimestr)
        {
            // Non-empty input must parse as a date, or Convert.ToDateTime throws; an empty string
            // shows the not-modified text instead.
            if (datetimestr != string.Empty)
            {
                return pa.DateDiff(Convert.ToDateTime(datetimestr));
            }
            else
            {
                return "未修改";
            }
        }
        protected virtual int recordCount { get { return _recordCount; } }
        #endregion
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
                // Deletion only runs on the first GET, and only when the query token equals
                // pa.Token(). With a stale or absent token the page just lists the cards.
                if (Cardid > 0 && Request.QueryString["token"] == pa.Token())
                {
                    //添加返回
                    Session["accback2"] = HttpContext.Current.Request.Url.AbsolutePath;

                    // On success delCardInfo already rebinds with no ordering, so on this path the
                    // list binds twice, the second time newest CardID first.
                    delCardInfo(Cardid);
                }
                BindForAllCards(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else if (Tb_SelectText.Text.Length > 0)
            {
                // The pager handler is not kept between requests, so it is set again on every
                // postback. When search text is present, a page change reruns the search instead
                // of the unfiltered list.
                Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                //注册分页控件的分页按钮事件
                Pager1.OnPageIndexChanged = BindForAllCards;
            }
        }
        #endregion
        #region  删除数据

        protected void delCardInfo(int id)
        {

            RaltaRex.BaseClass.BLL.QCCard qcCI = new RaltaRex.BaseClass.BLL.QCCard();

            if (qcCI.DeleteInfo(id))
            {
                BindForAllCards(Pager1.CurrentPageIndex, Pager1.PageSize, "", "", "");
            }

            else
            {
                // A failed delete writes an alert script that sends the browser back.
                ltlTip.Text = ScriptHelper.GetAlertAndBack("数据不存在！");
            }
        }
        #endregion

        #region   数据绑定

        /// <summary>
        /// 绑定所有充值卡
        /// </summary>
        /// <param name="PageIndex">当前页</param>
        /// <param name="PageSize">页大小</param>
        /// <param name="field">显示字段</param>
        /// <param name="condetion">条件</param>
        /// <param name="orderby">排序</param>
        public void BindForAllCards(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {

            RaltaRex.BaseClass.BLL.QCCard qcCI = new RaltaRex.BaseClass.BLL.QCCard();
            // The page size sent is always 20, and PageSize is not used. The condetion text goes
            // to the BLL as given; ImageButton1_Click doubles single quotes before building it.
            DataTable dt = qcCI.GetPagingInfo(20, PageIndex, field, condetion, orderby, ref _recordCount);
            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;
            rpt.DataBind();

        }

        public void BindForAllCards(int PageIndex, int PageSize)
        {

            RaltaRex.BaseClass.BLL.QCCard qcCI = new RaltaRex.BaseClass.BLL.QCCard();
            // Same as the five-argument overload with no filter and newest CardID first; its
            // two-int signature is the one Pager1.OnPageIndexChanged is given.
            DataTable dt = qcCI.GetPagingInfo(20, PageIndex, "", "", "CardID DESC", ref _recordCount);
            Pager1.RecordCount = _recordCount;
            rpt.DataSource = dt;
            rpt.DataBind();

        }
        #endregion

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (Tb_SelectText.Text.Length > 0)
            {
                // Doubling single quotes keeps the typed text inside the quoted LIKE pattern; for
                // example, ab'c becomes CardID like '%ab''c%'.
                string selecttest = Tb_SelectText.Text.Replace("'", "''");
                // The pager's current index is kept, so a search started from page 3 shows page 3
                // of the filtered results.
                this.BindForAllCards(Pager1.CurrentPageIndex,Pager1.PageSize, "", "CardID like '%" + selecttest + "%'","");
            }
            else
            {
                this.BindForAllCards(Pager1.CurrentPageIndex, Pager1.PageSize);
            } 
        }

        protected void bt_CountAddCKD_Click(object sender, EventArgs e)
        {
            // Any exception, such as Convert.ToInt32 failing on non-numeric count text, is caught
            // and shown as a generation-failed alert. Cards inserted before the failure stay in
            // the table.
            try
            {
            LastNumbe = Convert.ToInt32(tb_CKDnumber.Text);
            CardMoney = Convert.ToInt32(ddl_menoy.SelectedValue);
            RaltaRex.BaseClass.BLL.QCCard qcCI = new RaltaRex.BaseClass.BLL.QCCard(); 
            // Only face values 30, 50 and 100 create cards, with password lengths 9, 11 and 13.
            // Any other value, or a count outside 1 to 500, does nothing and shows no message.
            if ( CardMoney==30)
            {
                if (LastNumbe > 0&&LastNumbe<=500)
                {
                    for (int i = 0; i < LastNumbe ; i++)
                    {
                        RaltaRex.BaseClass.Model.MQCCard qcCM = new RaltaRex.BaseClass.Model.MQCCard();

                        // The new CardID is one more than the first row by CardID DESC. It is
                        // queried again on each pass, so each insert sees the one before it; for
                        // example, 10000005 gives 10000006. When the table is empty, CardID is
                        // left unset on the model.
                        if (qcCI.GetListInfo(1, "", "", "CardID DESC").Rows.Count >0)
                        {
                            DataTable act1 =qcCI.GetListInfo(1, "", "",  "CardID DESC");
                            DataRow dr1 = act1.Rows[0];
                           Int64 number = Convert.ToInt64(dr1["CardID"]) + 1;
                           qcCM.CardID = number.ToString();
                        }
                        qcCM.CardMoney = CardMoney;
                        qcCM.CardPWD = CreatePWD(9);
                        qcCM.CardType = "无成本";
                        qcCI.InsertInfo(qcCM);
                    }
                    Label1.Visible = true;
                    // The total shown is count times face value; for example, 200 cards of 50
                    // shows 10000.
                    Label1.Text = "成功生成了" + LastNumbe + "张虚拟点卡，面值为" + CardMoney + "每张，总值为：" + LastNumbe * CardMoney + "元";
                    this.BindForAllCards(Pager1.CurrentPageIndex, Pager1.PageSize);
                }
            }
            else if(CardMoney==50)
            {
                if (LastNumbe > 0 && LastNumbe <= 500)
                {
                    for (int i = 0; i < LastNumbe; i++)
                    {
                        RaltaRex.BaseClass.Model.MQCCard qcCM = new RaltaRex.BaseClass.Model.MQCCard();

                        if (qcCI.GetListInfo(1, "", "", "CardID DESC").Rows.Count > 0)
                        {
                            DataTable act1 = qcCI.GetListInfo(1, "", "", "CardID DESC");
                            DataRow dr1 = act1.Rows[0];
                            Int64 number = Convert.ToInt64(dr1["CardID"]) + 1;
                            qcCM.CardID = number.ToString();
                        }
                        qcCM.CardMoney = CardMoney;
                        qcCM.CardPWD = CreatePWD(11);
                        qcCM.CardType = "无成本";
                        qcCI.InsertInfo(qcCM);
                    }
                    Label1.Visible = true;
                    Label1.Text = "成功生成了" + LastNumbe + "张虚拟点卡，面值为" + CardMoney + "每张，总值为：" + LastNumbe * CardMoney + "元";
                    this.BindForAllCards(Pager1.CurrentPageIndex, Pager1.PageSize);
                }
            }
            else if(CardMoney==100)
            {
                if (LastNumbe > 0 && LastNumbe <= 500)
                {
                    for (int i = 0; i < LastNumbe; i++)
                    {
                        RaltaRex.BaseClass.Model.MQCCard qcCM = new RaltaRex.BaseClass.Model.MQCCard();

                        if (qcCI.GetListInfo(1, "", "", "CardID DESC").Rows.Count > 0)
                        {
                            DataTable act1 = qcCI.GetListInfo(1, "", "", "CardID DESC");
                            DataRow dr1 = act1.Rows[0];
                            Int64 number = Convert.ToInt64(dr1["CardID"]) + 1;
                            qcCM.CardID = number.ToString();
                        }
                        qcCM.CardMoney = CardMoney;
                        qcCM.CardPWD = CreatePWD(13);
                        qcCM.CardType = "无成本";
                        qcCI.InsertInfo(qcCM);
                    }
                    Label1.Visible = true;
                    Label1.Text = "成功生成了" + LastNumbe + "张虚拟点卡，面值为" + CardMoney + "每张，总值为：" + LastNumbe * CardMoney + "元";
                    this.BindForAllCards(Pager1.CurrentPageIndex, Pager1.PageSize);
                }
            }
             }
                catch
            {
                 ltlTip.Text = ScriptHelper.GetAlertAndBack("生成失败！");
            }
            }
        /// <summary>
        /// 创建随机密码
        /// </summary>
        /// <param name="codeCount"></param>
        /// <returns></returns>
        private string CreatePWD(int codeCount)
        {
            // Split yields 35 entries, which matches the 35 passed to NextSecureInt. Adding or
            // removing a character means changing that number too.
            string allChar = "0,1,2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,W,X,Y,Z";
            string[] allCharArray = allChar.Split(',');
            string randomCode = "";
            int temp = -1;

            for (int i = 0; i < codeCount; i++)
            {
                int t = NextSecureInt(35);
                // When a draw equals the previous one, the whole password is restarted by
                // recursion, so no two adjacent characters repeat; for example, 7 followed by 7
                // throws away the partial code.
                if (temp == t)
                {
                    return CreatePWD(codeCount);
                }
                temp = t;
                randomCode += allCharArray[t];
            }
            return randomCode;

        }
        /// <summary>
        /// Digit-only form of CreatePWD, with the same restart on an adjacent repeat.
        /// </summary>
        private string CreateJIshu(int codeCount)
        {
            string allChar = "0,1,2,3,4,5,6,7,8,9";
            string[] allCharArray = allChar.Split(',');
            string randomCode = "";
            int temp = -1;

            for (int i = 0; i < codeCount; i++)
            {
                int t = NextSecureInt(10);
                if (temp == t)
                {
                    return CreateJIshu(codeCount);
                }
                temp = t;
                randomCode += allCharArray[t];
            }
            return randomCode;

        }
        /// <summary>
        /// 取 0 到 maxValue（不含）之间的安全随机数
        /// </summary>
        /// <param name="maxValue"></param>
        /// <returns></returns>
        private static int NextSecureInt(int maxValue)
        {
            byte[] buffer = new byte[4];
            // limit is the largest multiple of maxValue that fits in a uint, so draws at or above
            // it are taken again and the modulo is unbiased. For maxValue 10, uint.MaxValue % 10
            // is 5, so limit is 4294967290 and the top six values are redrawn. maxValue must be
            // above 0.
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)maxValue);
            uint value;
            do
            {
                // The lock stops concurrent requests from calling GetBytes on the shared static
                // instance at the same time.
                lock (secureRandom)
                {
                    secureRandom.GetBytes(buffer);
                }
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (int)(value % (uint)maxValue);
        }
    }
}
