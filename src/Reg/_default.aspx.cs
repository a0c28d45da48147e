/*
 * Handles registration of a new pass account. Bt_tj_Click checks the form in a fixed nested order
 * (agreement box, username length and characters, username not taken, password length and
 * confirmation, email present and not taken, captcha) and stops at the first failure, writing HTML
 * hints into the message elements. When every check passes, it inserts the user row, then a
 * Pass_UserInfo row, then a Main_UserInfo row, each only after the previous insert returned a
 * positive count. It then stores the new name and number in session and redirects to the
 * completion page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using raltarex.PassComment;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.IDAL;

using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.Reg
{
    public partial class _default : System.Web.UI.Page
    {
        /// <summary>
        /// Used here only for its username character check.
        /// </summary>
        UploadInfo ui = new UploadInfo();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
               this.Page.Title = "星源通行证注册-感谢您的支持，您正在注册星源通行证！"; 
            }
        }

        protected void Bt_tj_Click(object sender, ImageClickEventArgs e)
        {
            MUser meu = new MUser();
            User user = new User();
            string name;//用户名
            string pwd;//密码
            string confirmPwd;// 确认密码
            string email;//电子邮箱
            // The code is read and removed before any check, so each submission consumes it and a
            // failed attempt needs a new one. With no code in session, checkCode is null and never
            // equals the typed text.
            string checkCode = (string)Session["CheckCode"];//验证码，没看过验证码图片时为空
            Session.Remove("CheckCode");//验证码只用一次
            //抓取界面信息
            name = TB_UserName.Text;
            email = Email.Text;
            pwd = PWD.Text;
            confirmPwd = SurePwd.Text;
            // The agreement box is the outermost check, so nothing else is validated until it is
            // ticked.
            if (CB_xieyi.Checked)
            {
                // Length 6 to 18 inclusive: "abcde" is rejected and "abcdef" passes.
                if (name.Length >= 6 && name.Length <= 18)
                {
                    if (ui.IsUserNames(name))
                    {
                        // Runs only after IsUserNames, so the name placed in the filter holds just
                        // letters, digits, underscore and hyphen. Zero rows means the name is
                        // free.
                        if (user.GetListInfo(1, "UserName", "UserName='" + name + "'", "").Rows.Count == 0)
                        {
                            meu.UserName = name;
                            // 8 to 32 characters inclusive, checked before the confirmation match.
                            if (pwd.Length >= 8 && pwd.Length <= 32)// 验证新密码格式
                            {
                                // On a match the password is replaced by its MD5 digest.
                                // HashPasswordForStoringInConfigFile returns 32 upper-case hex
                                // characters, ToLower makes them lower case, and Substring(0, 32)
                                // keeps all of them.
                                if (pwd == confirmPwd)
                                {

                                    //加密字符串
                                    pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "MD5").ToLower().Substring(0, 32);

                                    meu.Pwd = pwd;
                                    // Only non-empty text is required; the address format is not
                                    // tested.
                                    if (email.Length > 0)
                                    {
                                        // Apostrophes are doubled for this lookup only; the text
                                        // as typed is what gets stored.
                                        if (user.GetListInfo(1, "UserEmail", "UserEmail='" + email.Replace("'", "''") + "'", "").Rows.Count == 0)
                                        {
                                            meu.UserEmail = email;
                                            // The typed code is upper-cased before comparison, so
                                            // it must equal the session value in its upper-case
                                            // form.
                                            if (checkCode == Tb_Validate.Text.ToUpperInvariant())
                                            {
                                                DigitalAccount account = new DigitalAccount();
                                                // The account number from DigitalAccount becomes the
                                                // key of both profile rows and part of the token
                                                // input.
                                                meu.Number = account.CreatelastNumber();
                                                meu.Userlevel = 1;
                                                meu.RealName = "";
                                                meu.UserId = "0";
                                                meu.SecondPwd = 0;
                                                // Stored as text in the server's current culture
                                                // format.
                                                meu.ModifyTime = DateTime.Now.ToString();
                                                // The token is the lower-case MD5 hex of a fixed
                                                // prefix followed by the username and the account
                                                // number, so the same name and number always give
                                                // the same token.
                                                string md5Str = "TOKEN_SALT_PLACEHOLDER" + meu.UserName + meu.Number;
                                                meu.Token = FormsAuthentication.HashPasswordForStoringInConfigFile(md5Str, "MD5").ToLower().Substring(0, 32);//MD5加密
                                                // If this or a later insert returns 0 or less, the
                                                // handler ends with no message and no redirect, and
                                                // rows already inserted stay.
                                                if (user.InsertInfo(meu) > 0)
                                                {
                                                    Pass_UserInfo pei = new Pass_UserInfo();
                                                    MPass_UserInfo pe = new MPass_UserInfo();
                                                    // The profile starts with sex set to "男", and the
                                                    // counters below all start at zero.
                                                    pe.Sex = "男";
                                                    pe.Pass_Number = meu.Number;
                                                    if (pei.InsertInfo(pe) > 0)
                                                    {
                                                        MMain_UserInfo mpe = new MMain_UserInfo();
                                                        Main_UserInfo mainUserInfo = new Main_UserInfo();
                                                        mpe.B_Medal = 0;
                                                        mpe.B_Heart = 0;
                                                        mpe.B_Gem = 0;
                                                        mpe.B_Fans = 0;
                                                        mpe.UserNumber = meu.Number;
                                                        if (mainUserInfo.InsertInfo(mpe) > 0)
                                                        {
                                                            Session["acc"] = "注册成功";//设置注册成功的提示信息
                                                            Session["UserName"] = meu.UserName;// 传递用户名
                                                            Session["UserNumber"] = meu.Number;// 用户编号
                                                            // Response.Redirect ends the current response, so
                                                            // nothing after this line runs.
                                                            Response.Redirect("/Reg/Regend.aspx");
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Each failure branch from the username length check
                                                // down puts the OK mark into the agreement element.
                                                // Here the email element also gets the OK mark,
                                                // since the email check already passed.
                                                m_Validatemsg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>验证码错误！</div>";
                                                m_Validatemsg.Style.Value = "display:block;";
                                                emailmsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                                                emailmsg.Style.Value = "display:block;";
                                                showLevelImg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>密码由8-32位字符组成</div>";
                                                showLevelImg.Style.Value = "display:block;";
                                                Pwdmsg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>两次密码不相同！</div>";
                                                Pwdmsg.Style.Value = "display:block;";
                                                usernamemsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                                                usernamemsg.Style.Value = "display:block;";
                                                m_xieyimsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                                                m_xieyimsg.Style.Value = "display:block;";
                                            }

                                        }
                                        else
                                        {
                                            // Reached when the lookup found the email already
                                            // stored.
                                            emailmsg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>用户名账户已存在！</div>";
                                            emailmsg.Style.Value = "display:block;";
                                            showLevelImg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>密码由8-32位字符组成</div>";
                                            showLevelImg.Style.Value = "display:block;";
                                            Pwdmsg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>两次密码不相同！</div>";
                                            Pwdmsg.Style.Value = "display:block;";
                                            usernamemsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                                            usernamemsg.Style.Value = "display:block;";
                                            m_xieyimsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                                            m_xieyimsg.Style.Value = "display:block;";
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the email box is empty.
                                        emailmsg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>请输入E-mail账户！</div>";
                                        emailmsg.Style.Value = "display:block;";
                                        showLevelImg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>密码由8-32位字符组成</div>";
                                        showLevelImg.Style.Value = "display:block;";
                                        Pwdmsg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>两次密码不相同！</div>";
                                        Pwdmsg.Style.Value = "display:block;";
                                        usernamemsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                                        usernamemsg.Style.Value = "display:block;";
                                        m_xieyimsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                                        m_xieyimsg.Style.Value = "display:block;";
                                    }
                                }
                                else
                                {
                                    // Password and confirmation differ; no element after Pwdmsg is
                                    // touched.
                                    Pwdmsg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>两次密码不相同！</div>";
                                    Pwdmsg.Style.Value = "display:block;";
                                    usernamemsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                                    usernamemsg.Style.Value = "display:block;";
                                    m_xieyimsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                                    m_xieyimsg.Style.Value = "display:block;";
                                }
                            }
                            else
                            {
                                // The password length is outside 8 to 32.
                                showLevelImg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>请输入通行证密码！</div>";
                                showLevelImg.Style.Value = "display:block;";
                                usernamemsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                                usernamemsg.Style.Value = "display:block;";
                                m_xieyimsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                                m_xieyimsg.Style.Value = "display:block;";
                            }
                        }
                        else
                        {
                            // The username lookup returned a row.
                            usernamemsg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>通行证帐号已存在！</div>";
                            usernamemsg.Style.Value = "display:block;";
                            m_xieyimsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                            m_xieyimsg.Style.Value = "display:block;";
                        }
                    }
                    else
                    {
                        // IsUserNames found a character outside letters, digits, underscore and
                        // hyphen.
                        usernamemsg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>帐号只能是英文或数字或下划线组成方式！</div>";
                        usernamemsg.Style.Value = "display:block;";
                        m_xieyimsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                        m_xieyimsg.Style.Value = "display:block;";
                    }
                }
                else
                {
                    // Reached for any length outside 6 to 18, including an empty box.
                    usernamemsg.InnerHtml = "<div class='clR'><img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif'/>请输入通行证帐号！</div>";
                    usernamemsg.Style.Value = "display:block;";
                    m_xieyimsg.InnerHtml = "<div class='clOK'><img src='/Reg/Images/ts3.gif' alt='' align='absmiddle' /></div>";
                    m_xieyimsg.Style.Value = "display:block;";
                }
            }
            else
            {
                // Without the agreement ticked, only the agreement element is made visible; its
                // content is not changed here.
                m_xieyimsg.Style.Value = "display:block;";
            }
        }

        protected void ImageCheck_Click(object sender, ImageClickEventArgs e)
        {
            // Issues a fresh GET for the registration page, so the posted values are dropped.
            Response.Redirect("/Reg/Default.aspx");
        }
    }
}
