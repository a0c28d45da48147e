/*
 * Lets a logged-in user change their password. First load checks the session login and loads
 * uinfo. The button handler reloads the user by the session's UserNumber and validates in order:
 * lengths, confirmation match, then old hash against the stored Pwd. It then saves the new MD5
 * hash and redirects to /PassHome/; if a check fails, the ACC label shows that first failing
 * reason.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using raltarex.PassComment;

namespace raltarex.PassHome
{
    public partial class M_PWD : System.Web.UI.Page
    {
        User uobj = new User();
        RaltaRex.BaseClass.Model.MUser uinfo;
        Pass_UserInfo userobj = new Pass_UserInfo();
        RaltaRex.BaseClass.Model.MPass_UserInfo userinfo = new MPass_UserInfo();
        /// <summary>
        /// Redirects to /Login/ without the login marker. Otherwise it fills uinfo via IsLogin when
        /// UserName is present and the check passes, or by primary key when only UserNumber is
        /// present. A failed IsIFLogin leaves uinfo null without redirecting.
        /// </summary>
        public void IsLogins()
        {
            if (Session["Login"] != "Congratulated")
            {
                Response.Redirect("/Login/");
            }
            else
            {
                if (Session["UserName"] != null)
                {
                    IsLogin mylogin = new IsLogin();
                    if (mylogin.IsIFLogin(Session["UserName"].ToString(), Session["UserNumber"].ToString()))
                    {
                        uinfo = mylogin.LoginInfo(Convert.ToInt32(Session["UserNumber"]));
                    }
                }
                else
                {
                    if (Session["UserNumber"] != null)
                    {
                        uinfo = uobj.GetInfoByPK( Convert.ToInt32(Session["UserNumber"]));
                    }
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Page.Title = "修改密码";
                IsLogins();
                BindPageInfo();
            }
        }
        
        public void BindPageInfo()
        { 

        }

        #region 修改密码
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // The user is loaded before validation so its Pwd can be compared and the same object
            // saved. This handler does not call IsLogins and relies on Session["UserNumber"]
            // alone.
            MUser muse = uobj.GetInfoByPK(Convert.ToInt32(Session["UserNumber"]));
            string oldpwd = Tb_OldPWD.Text;
            string newpwd = Tb_NewPwd.Text;
            string qrnewpwd = Tb_QrNewPwd.Text;


            // Both length tests accept 1 to 18 characters: an empty box or a 19-character entry
            // gets the length message.
            if (oldpwd.Length > 0 && oldpwd.Length < 19)
            {
                if (newpwd.Length > 0 && newpwd.Length < 19)
                {
                    if (newpwd == qrnewpwd)
                    {
                        // HashPasswordForStoringInConfigFile returns uppercase hex. Lowercasing
                        // gives the 32-character form the stored Pwd is compared against, and
                        // Substring keeps all 32 characters of an MD5 digest.
                        oldpwd = FormsAuthentication.HashPasswordForStoringInConfigFile(oldpwd, "MD5").ToLower().Substring(0, 32);
                        if (oldpwd == muse.Pwd)
                        {
                            newpwd = FormsAuthentication.HashPasswordForStoringInConfigFile(newpwd, "MD5").ToLower().Substring(0, 32);
                            muse.Pwd = newpwd;
                            if (uobj.UpdateInfo(muse))
                            {
                                Response.Redirect("/PassHome/");
                            }
                            else
                            {
                                ACC.Visible = true;
                                ACC.Text = "修改密码错误！";
                            }

                        }
                        else
                        {
                            ACC.Visible = true;
                            ACC.Text = "旧密码输入错误！";
                        }
                    }
                    else
                    {
                        ACC.Visible = true;
                        ACC.Text = "两次密码输入不相同！";
                    }

                }
                else
                {

                    ACC.Visible = true;
                    ACC.Text = "密码字数在8-18位之间";
                }

            }
            else
            {
                ACC.Visible = true;
                ACC.Text = "密码字数在8-18位之间";

            }



        }
        #endregion
    }
}
