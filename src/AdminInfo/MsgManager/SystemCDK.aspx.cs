/*
 * Admin page that shows one CDK record, picked by the "starid" query value, once the admin session
 * check passes. On first load Page_Load fetches the record through CDK.GetInfo and puts its CDKPWD
 * into the text box. It then fills the used, ie, ip and username fields that the markup reads,
 * using "未激活" (not activated) wherever the stored value is null. Any exception during that load is
 * swallowed, so the page still renders with whatever fields were set before the failure.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.PublicCommon;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using raltarex.PassComment;

namespace raltarex.AdminInfo.MsgManager
{
    public class SystemCDK : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox rflusername;
        protected Button btnSubmit;
        protected Button btnCancel;
        protected ValidationSummary ValidationSummary1;
        protected Literal ltlTip;

        #region 私有变量
        /// <summary>
        /// -1 means the id has not been read yet; the Cdkid getter replaces it on first access.
        /// </summary>
        protected int _Cdkid = -1;
        protected PublicAcc pa = new PublicAcc();


        #endregion

        #region 参数

        /// <summary>
        /// Reads "starid" from the query string once and caches it. A missing or non-numeric value
        /// makes TryParse store 0, which no longer equals -1, so it is not re-read. For example,
        /// ?starid=abc gives 0, and Page_Load's Cdkid &gt; 0 check then skips the lookup.
        /// </summary>
        protected virtual int Cdkid
        {
            get
            {
                if (_Cdkid == -1)
                {
                    int.TryParse(Request.QueryString["starid"], out _Cdkid);
                }
                return _Cdkid;
            }
            set
            {
                _Cdkid = value;
            }
        }

        #endregion

        #region 页面初期化

        /// <summary>
        /// 页面初期化
        /// </summary>
        /// <param name="sender">初始化控制对象</param>
        /// <param name="e">该件参数</param>
        protected void Page_Init(object sender, EventArgs e)
        {
            //未登录的场合必须跳转到登录页面
            if (Session["enter"] != "Congratulated")
            {
                // Redirect without a second argument ends the response, so the rest of the page
                // lifecycle does not run for a request without the admin session marker.
                Response.Redirect("/Admin/");
            }
        }

        #endregion

        /// <summary>
        /// Display values read by the markup; they stay null on postbacks or when no record is
        /// loaded.
        /// </summary>
        protected MCDK cdkinfo;
        protected string used;
        protected string ie;
        protected string ip;
        protected string username;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    // Non-positive ids, including the 0 from an unreadable query value, leave
                    // every display field null.
                    if (Cdkid > 0)
                    {
                        CDK ci = new CDK();
                        cdkinfo = ci.GetInfo(Cdkid);
                        this.rflusername.Text = cdkinfo.CDKPWD;
                        // Only a used value of exactly 1 shows as activated; any other value shows
                        // as not activated.
                        if (cdkinfo.used == 1)
                        {
                            used = "激活";
                        }
                        else 
                        {
                            used = "未激活";
                        }
                        if (cdkinfo.IE != null)
                        {
                            ie = cdkinfo.IE;
                        }
                        else 
                        {
                            ie = "未激活";
                        }
                        if (cdkinfo.IP != null)
                        {
                            ip = cdkinfo.IP;
                        }
                        else
                        {
                            ip = "未激活";
                        }
                        if (cdkinfo.IP != null)
                        {
                            ip = cdkinfo.IP;
                        }
                        else
                        {
                            ip = "未激活";
                        }
                        if (cdkinfo.UserNumber != null)
                        {
                            // UserNumber is converted to int before PublicAcc.GetName looks it up;
                            // a value that cannot be converted throws, and the empty catch below
                            // swallows it.
                            username = pa.GetName(Convert.ToInt32(cdkinfo.UserNumber));
                        }
                        else 
                        {
                            username = "未激活";                        
                        }

                    }
                }
                catch { }
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
        }
    }
}
