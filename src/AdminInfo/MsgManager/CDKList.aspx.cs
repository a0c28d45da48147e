/*
 * Admin page that lists activation codes in pages of 20, deletes one code named in the query
 * string, searches codes by substring and generates batches of random codes. Page_Init sends any
 * session without the admin marker back to /Admin/. On the first request a delete runs before the
 * list is bound. On postbacks, Page_Load chooses which binding the pager's page-change callback
 * uses, so paging keeps the search filter while the search box has text. Both BindForAllCDK
 * overloads fill _recordCount through the ref argument and pass it to Pager1.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using raltarex.PassComment;
namespace raltarex.AdminInfo.MsgManager
{
    public class CDKList : System.Web.UI.Page
    {

        /// <summary>
        /// Total number of codes from the last unfiltered bind, copied from Pager1.RecordCount
        /// after the paging query.
        /// </summary>
        protected int Countnumber;

        /// <summary>
        /// Number of rows returned by the used=1 list call in the unfiltered bind.
        /// </summary>
        protected int CountnumberUserd;

        protected HtmlForm form1;
        protected TextBox tb_CKDnumber;
        protected Button bt_CountAddCKD;
        protected Label Label1;
        protected TextBox Tb_SelectText;
        protected ImageButton ImageButton1;
        protected Repeater rpt;
        protected AspNetAjaxPager.AjaxPager Pager1;
        protected Literal ltlTip;

        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }

        }
        /// <summary>
        /// -1 means the query string has not been read yet, so Cdkid parses it only once per
        /// request.
        /// </summary>
        protected int _Cdkid = -1;

        protected PublicAcc pa = new PublicAcc();
        protected virtual int Cdkid
        {
            get
            {
                if (_Cdkid == -1)
                {
                    // Reads the "starid" key. A missing or non-numeric value makes TryParse store
                    // 0, so Cdkid is then 0 and no delete runs.
                    int.TryParse(Request.QueryString["starid"], out _Cdkid);
                }
                return _Cdkid;
            }
            set
            {
                _Cdkid = value;
            }
        }
        /// <summary>
        /// Maps a 1/0 flag to the yes/no text shown in the list. Any other value yields an empty
        /// string.
        /// </summary>
        protected string ShowHot(int number)
        {
            string getacc = string.Empty;
            if (number == 1)
            {
                getacc = "是";
            }
            else if (number == 0)
            {
                getacc = "否";
            }

            return getacc;
        }
        /// <summary>
        /// Turns a stored date string into the relative text from PublicAcc.DateDiff. Only an
        /// exactly empty string gets the "not modified" text instead.
        /// </summary>
        protected string changetodatetime(string datetimestr)
        {

            if (datetimestr != string.Empty)
            {
                return pa.DateDiff(Convert.ToDateTime(datetimestr));
            }
            else
            {
                return "未修改";
            }
        }
        //获取总记录数
        protected int _recordCount = -1;
        /// <summary>
        /// Read-only view of _recordCount, which stays -1 until one of the BindForAllCDK overloads
        /// has filled it.
        /// </summary>
        protected virtual int recordCount
        {
            get
            {
                return _recordCount;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request deletes and binds here. Postbacks instead wire the pager, and
            // the click handlers do their own binding.
            if (!IsPostBack)
            {
                //如果激活码ID存在！就去删除该激活码
                if (Cdkid > 0 && Request.QueryString["token"] == pa.Token())
                {
                    // Stores the current path in the session, then deletes. This happens only when
                    // the query string also carries the value returned by PublicAcc.Token().
                    Session["accback2"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                    //先去删除该激活码
                    this.delCDKInfo(Cdkid);
                }

                // Binds the unfiltered list after any delete. After a successful delete the list
                // is bound twice: once inside delCDKInfo and once here.
                BindForAllCDK(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else if (Tb_SelectText.Text.Length > 0)
            {
                // While the search box holds text, each page change reruns the search handler,
                // which reads Tb_SelectText again.
                Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                // The only overload that can be used here is the one whose parameters match the
                // pager's callback type.
                Pager1.OnPageIndexChanged = BindForAllCDK;

            }
        }

        /// <summary>
        /// 删除激活码
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected void delCDKInfo(int id)
        {
            // Deletes by id through the CDK business class. On success it rebinds with no filter
            // or ordering; on failure it writes an alert script into ltlTip.
            CDK thisObj = new CDK();

            if (thisObj.DeleteInfo(id))
            {
                this.BindForAllCDK(Pager1.CurrentPageIndex, Pager1.PageSize, "", "", "");
            }
            else
            {
                ltlTip.Text = RaltaRex.BaseClass.PublicCommon.ScriptHelper.GetAlertAndBack("数据不存在！");
            }
        }


        public void BindForAllCDK(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            //获得实例
            CDK thisObj = new CDK();
            // Requests page PageIndex at a fixed size of 20 rows, using the caller's field,
            // condition and order text. The total row count comes back through _recordCount.
            rpt.DataSource = thisObj.GetPagingInfo(20, PageIndex, field, condetion, orderby, ref _recordCount);
            Pager1.RecordCount = _recordCount;
            //执行BIND
            rpt.DataBind();
        }

        public void BindForAllCDK(int PageIndex, int PageSize)
        {
            //获得实例
            CDK thisObj = new CDK();
            //数据源绑定


            ///数据源绑定
            rpt.DataSource = thisObj.GetPagingInfo(20, PageIndex, "", "", "CreateTime DESC", ref _recordCount);
            // At this point _recordCount holds the total number of codes, filled through the ref
            // argument above.
            Pager1.RecordCount = _recordCount;


            Countnumber = Pager1.RecordCount;
            // Counts used codes by fetching the list for used=1 and taking its Count.
            CountnumberUserd = thisObj.GetListInfo(1000, "used=1", "CreateTime DESC").Count;

            //执行BIND
            rpt.DataBind();
        }


        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (this.Tb_SelectText.Text.Length > 0)
            {
                // Doubles single quotes because the text is spliced into a LIKE clause as a
                // literal. For example, ab'c becomes ab''c, giving CDKPWD like '%ab''c%'.
                string SqlRang = this.Tb_SelectText.Text.Replace("'", "''");
                // Passes no ordering, unlike the unfiltered bind, which sorts by CreateTime DESC.
                BindForAllCDK(Pager1.CurrentPageIndex, Pager1.PageSize, "", "CDKPWD like '%" + SqlRang + "%'", "");
            }
            else
            { this.BindForAllCDK(Pager1.CurrentPageIndex, Pager1.PageSize); }
        }


        #region 生成激活码操作

        /// <summary>
        /// Batch size requested by the last generate click; -1 until then.
        /// </summary>
        public int LastNumbe = -1;

        protected void bt_CountAddCKD_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty or non-numeric input throws here, and the catch below reports it as a
                // failed generation.
                this.LastNumbe = Convert.ToInt32(this.tb_CKDnumber.Text);
                MCDK objmode;
                //每次最多生成50个，注意最好别超过50个
                if (this.LastNumbe > 0 && this.LastNumbe <= 50)
                {
                    CDK thisObj = new CDK();
                    // Inserts one code per iteration. If a later insert throws, the earlier
                    // inserts are not rolled back here, and the failure alert is shown.
                    for (int i = 1; i <= this.LastNumbe; i++)
                    {
                        objmode = new MCDK();
                        // Each code is the "ZY" prefix plus 8 random characters, 10 characters in
                        // total.
                        objmode.CDKPWD = this.CreateCDK(8);
                        thisObj.InsertInfo(objmode);
                    }
                    //结束后提示成功
                    this.Label1.Visible = true;
                    this.Label1.Text = "成功生成了" + this.LastNumbe + "条激活码！";
                    //刷新
                    this.BindForAllCDK(Pager1.CurrentPageIndex, Pager1.PageSize);
                }
                else
                { this.ltlTip.Text = RaltaRex.BaseClass.PublicCommon.ScriptHelper.GetAlertAndBack("每次最多只能生成50个激活码！"); }


            }
            catch
            {
                //提示错误！
                this.ltlTip.Text = RaltaRex.BaseClass.PublicCommon.ScriptHelper.GetAlertAndBack("生成失败！");
            }
        }

        /// <summary>
        /// 创建激活码
        /// </summary>
        /// <param name="codeCount"></param>
        /// <returns></returns>
        private string CreateCDK(int codeCount)
        {
            // 35 symbols. The modulo in the loop below must stay equal to this count so every
            // index is valid.
            string str = "0,1,2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,W,X,Y,Z";
            string[] VcArray = str.Split(',');
            string strAuthorization = "";
            int temp = -1;

            //随机生成
            using (RNGCryptoServiceProvider rand = new RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < codeCount; i++)
                {
                    rand.GetBytes(buffer);
                    // Reads 4 random bytes as an unsigned number and reduces it to an index from 0
                    // to 34. For example, 37 gives index 2.
                    int t = (int)(BitConverter.ToUInt32(buffer, 0) % 35);
                    // If a symbol would repeat the one before it, the whole code is discarded and
                    // generation starts again from an empty string. As a result, no two adjacent
                    // characters are ever equal.
                    if (temp == t)
                    {
                        return CreateCDK(codeCount);
                    }
                    temp = t;
                    strAuthorization += VcArray[t];
                }
            }
            //加点东西
            return "ZY" + strAuthorization;
        }

        #endregion
    }
}
