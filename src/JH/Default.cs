/*
 * Page that activates a game account with an activation code. The click handler needs a logged-in
 * session, checks the typed username and MD5-hashed password against the stored user, and requires
 * an existing unused code. It then makes a two-step exchange with the GameServerUrl server, one
 * post for a session key and one for registration, and reads a one-digit result. Only on result
 * "1" is the code bound to the user and marked used. The IE, IP, SessionIP and SessionCDK
 * properties cache values in backing fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using raltarex.PassComment;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.JH
{
    public class Default : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox tb_user;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox tb_pwd;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox tb_jhm;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected ImageButton bt_jh;
        protected Literal ltlTip;

        protected PostAction pat = new PostAction();
        protected string OfforOn = "否";



        protected string _IE = string.Empty;
        /// <summary>
        /// Built once per page instance from the browser type and version; the empty string marks
        /// "not built yet".
        /// </summary>
        protected virtual string IE
        {
            get
            {
                if (_IE == string.Empty)
                {
                    _IE = this.Page.Request.Browser.Type.ToString() + "版本号：" + this.Page.Request.Browser.Version.ToString();
                }
                return _IE;
            }
            set
            {
                this._IE = value;
            }
        }

        protected string _IP = string.Empty;
        /// <summary>
        /// The first read calls getIp, which makes a network request.
        /// </summary>
        protected virtual string IP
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
                this._IP = value;
            }
        }

        protected string _SessionIP = string.Empty;
        /// <summary>
        /// Reads the session value on every get when present; otherwise returns the last value
        /// stored in the backing field.
        /// </summary>
        protected virtual string SessionIP
        {
            get
            {
                if (Session["sessionip"] != null)
                {
                    _SessionIP = Session["sessionip"].ToString();
                }
                return _SessionIP;
            }
            set
            {
                this._SessionIP = value;
            }
        }
        public string CDKS = string.Empty;

        protected string _SessionCDK = string.Empty;
        protected virtual string SessionCDK
        {
            get
            {
                if (Session["sessionCDK"] != null)
                {
                    _SessionCDK = Session["sessionCDK"].ToString();
                }
                return _SessionCDK;
            }
            set
            {
                this._SessionCDK = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Page.Title = "窝窝世界激活码发放激活-想感受全球首款silverlight游戏吗？赶紧参加活动领取激活码吧！";
            }
        }

        /// <summary>
        /// Downloads the body of a fixed external address using the system default encoding and
        /// returns the raw text; WebClient exceptions propagate to the caller.
        /// </summary>
        public string getIp()
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Encoding = System.Text.Encoding.Default;
            string sIP = wc.DownloadString("http://ip.example/ip/");
            return sIP;
        }

        //激活按钮动作
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            User uobj = new User();
            MUser uinfo;
            string uname = tb_user.Text;
            string upwd = tb_pwd.Text;
            string jmm = tb_jhm.Text.Trim();
            // Hashed to the same lowercase 32-character MD5 form as the stored Pwd, so the
            // comparison is between hashes.
            upwd = FormsAuthentication.HashPasswordForStoringInConfigFile(upwd, "MD5").ToLower().Substring(0, 32);
            // The redirect ends the response, so nothing below runs without a logged-in session.
            if (Session["UserNumber"] == null)//先登录，再去游戏服务器注册
            {
                Response.Redirect("/Login/");
            }
            if (uname.Trim() != String.Empty && uname != null)
            {
                uinfo = uobj.GetInfoByUserName(uname);
                if (uinfo != null)
                {
                    if (uinfo.Pwd == upwd)
                    {
                        CDK cobj = new CDK();
                        // A code must exist and have used other than 1; once marked used it is
                        // rejected here.
                        if (cobj.GetInfoByPK(jmm) != null && cobj.GetInfoByPK(jmm).used != 1)//用过的激活码不能再用
                        {
                            string url = System.Configuration.ConfigurationManager.AppSettings["GameServerUrl"];
                            // The first post returns a session key that the second post needs
                            // along with the username and stored password hash.
                            string parmss = pat.strParmsForSessionKey();
                            string sessionReply = pat.PostModel(url, parmss);
                            // Takes the 36 characters after the last "<sessionkey>" tag, which is
                            // 12 characters long: a tag starting at index 40 gives the key at
                            // characters 52 to 87.
                            string sessionkey = sessionReply.Substring(sessionReply.LastIndexOf("<sessionkey>") + 12, 36);
                            string parms = pat.strParmsForRequest(uinfo.UserName, uinfo.Pwd, sessionkey);
                            string strpost = pat.PostModel(url, parms);
                            // The single character after "<registerResult>", 16 characters long:
                            // "1" succeeds, "2" means already activated, anything else shows a
                            // busy message.
                            string Resultstr = strpost.Substring(strpost.LastIndexOf("<registerResult>") + 16, 1);
                            if (Resultstr == "1")
                            {
                                if (Session["UserNumber"] != null)
                                {
                                    MCDK Cinfo = cobj.GetInfoByPK(jmm);
                                    Cinfo.UserNumber = uinfo.Number;
                                    // Binding the code to the user's Number and setting used to 1
                                    // makes the check above refuse it next time; the alert then
                                    // navigates to GameSiteUrl.
                                    Cinfo.used = 1;                      
                                    cobj.UpdateInfo(Cinfo);
                                    ltlTip.Text = ScriptHelper.GetAlertAndGo("激活成功！", System.Configuration.ConfigurationManager.AppSettings["GameSiteUrl"]);
                                }
                                else
                                {
                                    ltlTip.Text = ScriptHelper.GetAlertAndBack("您输入的帐号密码有误！");
                                }
                            }
                            else if (Resultstr == "2")
                            {
                                ltlTip.Text = ScriptHelper.GetAlertAndBack("此帐号已被激活，不需要再次激活！");
                            }
                            else
                            {
                                ltlTip.Text = ScriptHelper.GetAlertAndBack("当前激活人数过多，请稍后再试！");
                            }
                        }
                        else
                        {
                            ltlTip.Text = ScriptHelper.GetAlertAndBack("激活码有误！");
                        }
                    }
                    else
                    {
                        ltlTip.Text = ScriptHelper.GetAlertAndBack("您输入的帐号密码有误！");
                    }
                }
                else
                {
                    ltlTip.Text = ScriptHelper.GetAlertAndBack("您输入的帐号密码有误！");
                }
            }
            else
            {
                ltlTip.Text = ScriptHelper.GetAlertAndBack("您输入的帐号密码有误！");
            }
        }

        protected void strParms(string username, string pwd)
        {
            string postdata = string.Empty;

        }

    }
}
