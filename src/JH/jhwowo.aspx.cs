/*
 * Redeems an activation code for a game account tied to a platform user. The click handler
 * requires a logged-in session, looks up the typed user name, and checks that the code exists and
 * is not marked used. It then makes two POSTs to the server named by the GameServerUrl setting:
 * the first returns a session key, and the second registers the user's name and password with that
 * key. A result of "1" binds the code to the user and marks it used, "2" means the account is
 * already active, and any other result is reported as a failure. Every outcome is shown as an
 * alert script placed in ltlTip.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RaltaRex.BaseClass.PublicCommon;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;

namespace raltarex.JH
{
    public partial class jhwowo : System.Web.UI.Page
    {
        protected string OfforOn = "否";
        protected raltarex.PassComment.PostAction pat = new raltarex.PassComment.PostAction();

        protected string _IE = string.Empty;
        /// <summary>
        /// Browser type and version, built on first read and cached while non-empty.
        /// </summary>
        protected string IE
        {
            get
            {
                if (_IE == string.Empty)
                {
                    _IE = Page.Request.Browser.Type.ToString() + "版本号：" + Page.Request.Browser.Version.ToString();
                }
                return _IE;
            }
            set
            {
                _IE = value;
            }
        }
        protected string _IP = string.Empty;
        /// <summary>
        /// Fetched over HTTP on first read through getIp. An empty response is not cached, so the
        /// next read downloads again.
        /// </summary>
        protected string IP
        {
            get
            {
                if (_IP == string.Empty)
                {
                    _IP = getIp();
                }
                return _IP;
            }
            set
            {
                _IP = value;
            }
        }
        protected string _SessionIP = string.Empty;

        /// <summary>
        /// A value in Session["sessionip"] takes priority on every read; otherwise the last
        /// assigned value is returned.
        /// </summary>
        protected string SessionIP
        {
            get
            {
                if (Session["sessionip"] != null)
                {
                    _SessionIP = Session["sessionip"].ToString();
                }
                return _SessionIP;
            }
            set { _SessionIP = value; }
        }
        public string CDKS=string.Empty;
        protected string _SessionCDK = string.Empty;
        /// <summary>
        /// Same pattern as SessionIP, backed by Session["sessionCDK"].
        /// </summary>
        protected string SessionCDK
        {
            get
            {
                if (Session["sessionCDK"] != null)
                {
                    _SessionCDK = Session["sessionCDK"].ToString();
                }
                return _SessionCDK;
            }
            set { _SessionCDK = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Page.Title = "窝窝世界激活码发放激活-想感受全球首款silverlight游戏吗？赶紧参加活动领取激活码吧！";
            }
        }

        /// <summary>
        /// Returns the raw body of a fixed external page, decoded with the system default encoding,
        /// without any parsing.
        /// </summary>
        public string getIp()
        {
            System.Net.WebClient web = new System.Net.WebClient();
            web.Encoding = System.Text.Encoding.Default;
            string x = web.DownloadString("http://www.zu14.cn/ip/");
            return x;
        }

        protected void ImageButton1_Click1(object sender, ImageClickEventArgs e)
        {
            //检查帐号是否在平台数据库中存在
            User userofobj = new User();
            MUser mu;
            string GameUser = tb_user.Text;
            string GameCDK = tb_jhm.Text.Trim();
            // The redirect ends the request, so nothing below runs without a session.
            if (Session["UserNumber"] == null)//先登录，再去游戏服务器注册
            {
                Response.Redirect("/Login/");
            }
            // A blank name gets the same message as an unknown one.
            if (GameUser.Trim() != string.Empty && GameUser != null)
            {
                mu = userofobj.GetInfoByUserName(GameUser);
                if (mu != null)
                {
                        //验证激活码
                        CDK cdkobj = new CDK();
                        // The code row is fetched twice. A code passes only when it exists and its
                        // used flag is not 1.
                        if (cdkobj.GetInfoByPK(GameCDK) != null && cdkobj.GetInfoByPK(GameCDK).used != 1)//用过的激活码不能再用
                        {
                             //开始注册sword user add username password sessionkey
                            string ServerUrl = System.Configuration.ConfigurationManager.AppSettings["GameServerUrl"];
                            string strParms = pat.strParmsForSessionKey();
                            string sResult = pat.PostModel(ServerUrl, strParms);
                            // 12 is the length of "<sessionkey>", so the read starts just after
                            // the last such tag and takes exactly 36 characters. If the tag is
                            // missing, LastIndexOf gives -1 and the read starts at index 11 of the
                            // response.
                            string sessionkey = sResult.Substring(sResult.LastIndexOf("<sessionkey>") + 12, 36);
                            string strParms2 = pat.strParmsForRequest(mu.UserName, mu.Pwd, sessionkey);
                            string sResult2 = pat.PostModel(ServerUrl, strParms2);
                            // 16 is the length of "<registerResult>", and only the single
                            // character after it is read, so a result is one digit.
                            string registerResult = sResult2.Substring(sResult2.LastIndexOf("<registerResult>") + 16, 1);
                            if (registerResult == "1")
                            {
                                if (Session["UserNumber"] != null)
                                {
                                    //失效激活码
                                    MCDK cdk = cdkobj.GetInfoByPK(GameCDK);
                                    // Binding the code to the user and setting used to 1 makes the
                                    // check above reject it next time.
                                    cdk.UserNumber = mu.Number;
                                    cdk.used = 1;
                                    cdkobj.UpdateInfo(cdk);
                                    ltlTip.Text = ScriptHelper.GetAlertAndGo("激活成功！",System.Configuration.ConfigurationManager.AppSettings["GameSiteUrl"]);
                                }
                                else
                                    ltlTip.Text = ScriptHelper.GetAlertAndBack("您输入的帐号密码有误！");
                                
                            }
                            //再次激活
                            else if (registerResult == "2")
                            {
                                ltlTip.Text = ScriptHelper.GetAlertAndBack("此帐号已被激活，不需要再次激活！");
                            }
                            else
                                ltlTip.Text = ScriptHelper.GetAlertAndBack("激活失败，请稍后再试！");
                        }
                        else
                            ltlTip.Text = ScriptHelper.GetAlertAndBack("激活码有误！");
                }
                else
                    ltlTip.Text = ScriptHelper.GetAlertAndBack("不存在此用户名！");
            }
            else
                ltlTip.Text = ScriptHelper.GetAlertAndBack("不存在此用户名！");
        }
    }
}
