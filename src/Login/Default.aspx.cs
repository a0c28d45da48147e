/*
 * Login page that accepts either a user name or a numeric user number, plus a password. The
 * password is MD5-hashed to lowercase hex and compared with the stored Pwd. On a match, the
 * session gets Login, UserName and UserNumber, which other pages and the post handler read. A name
 * login also updates ModifyTime and then redirects to LastUrl2, else LastUrl, else /Home/. A
 * number login goes straight to /Home/. Every failed check shows DiV_Msg.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
 
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;



using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.BLL;




namespace raltarex.Login
{
    /// <summary>
    /// 用户登录
    /// </summary>
    public partial class Default : System.Web.UI.Page
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DiV_Msg;
        protected global::System.Web.UI.WebControls.TextBox BT_UserNameOrNumber;
        protected global::System.Web.UI.WebControls.TextBox BT_PWF;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;

        public string lastUrl = string.Empty;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.Page.Title = "欢迎使用星岸通行证";
                // A session already marked as logged in skips the form and goes to /Home/.
                if (Session["Login"] == "Congratulated")
                {
                    Response.Redirect("/Home/");
                }
            }
        }

        /// <summary>
        /// 获取该页面的跳转地址
        /// </summary>
        protected virtual string LastUrl
        {
            get
            {
                // The session value is cached in lastUrl; when it is empty it stays empty and is
                // read again on each access.
                if (lastUrl == string.Empty)
                {
                    lastUrl = Convert.ToString(Session["LastUrl"]);
                }
                return lastUrl;
            }
        }

        #region 登陆操作

        /// <summary>
        /// 提交登陆
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            User ui = new User();
            string UserNameOrUserNumber = this.BT_UserNameOrNumber.Text;
            string UserPwds = this.BT_PWF.Text;
            // Matches digits with an optional single decimal digit, e.g. 10086; matching input is
            // treated as a user number, anything else as a user name.
            string strCheck = "^\\d+(\\.\\d)?$";
            // An MD5 hex string has 32 characters, so Substring(0, 32) keeps the whole lowercased
            // hash; the stored Pwd must be in the same format.
            UserPwds = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(UserPwds, "MD5").ToLower().Substring(0, 32);
            if (UserNameOrUserNumber != null)
            {
                if (UserNameOrUserNumber.Trim() != "")
                {
                    if (!System.Text.RegularExpressions.Regex.IsMatch(UserNameOrUserNumber.Trim(), strCheck))
                    {

                        // The user is fetched once for the null check, again for the password
                        // compare, and again to fill the session.
                        if (ui.GetInfoByUserName(UserNameOrUserNumber) != null)
                        {
                            if (ui.GetInfoByUserName(UserNameOrUserNumber).Pwd == UserPwds)
                            {
                                MUser mu = ui.GetInfoByUserName(UserNameOrUserNumber);
                                Session["Login"] = "Congratulated";
                                Session["UserName"] = mu.UserName;
                                Session["UserNumber"] = mu.Number;
                                mu.ModifyTime = System.DateTime.Now.ToString();
                                // The session keys are set before this update, so a failed update
                                // shows DiV_Msg while the session already holds the login.
                                if (ui.UpdateInfo(mu))
                                {

                                    // BBSInfos stores its topic URL in LastUrl2, so a user who
                                    // came from a topic returns there, ahead of the LastUrl set by
                                    // the home page.
                                    if (Session["LastUrl2"] != null)
                                    {
                                        Response.Redirect(Session["LastUrl2"].ToString());
                                    }
                                    else if (LastUrl != string.Empty)
                                    {
                                        Response.Redirect(LastUrl);
                                    }

                                    else
                                    {
                                        Response.Redirect("/Home/");
                                    }
                                }
                                else
                                {
                                    this.DiV_Msg.Visible = true;
                                }
                            }
                            else
                            {
                                this.DiV_Msg.Visible = true;
                            }
                        }
                        else
                        {
                            this.DiV_Msg.Visible = true;
                        }
                    }
                    else
                    {
                        // The number path converts the input with Convert.ToInt32, and it neither
                        // updates ModifyTime nor uses the return URLs.
                        if (ui.GetInfoByPK(Convert.ToInt32(UserNameOrUserNumber)) != null)
                        {
                            if (ui.GetInfoByPK(Convert.ToInt32(UserNameOrUserNumber)).Pwd == UserPwds)
                            {
                                MUser mu = ui.GetInfoByPK(Convert.ToInt32(UserNameOrUserNumber));
                                Session["Login"] = "Congratulated";
                                Session["UserName"] = mu.UserName;
                                Session["UserNumber"] = mu.Number;
                                Response.Redirect("/Home/");
                            }
                            else
                            {
                                this.DiV_Msg.Visible = true;
                            }
                        }
                        else
                        {
                            this.DiV_Msg.Visible = true;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
