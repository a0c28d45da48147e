/*
 * Handles the admin sign-in form. On an image-button click it looks up the entered user name,
 * hashes the entered password and checks, in order, that the user exists, that the one-time
 * captcha code from session matches, that the hashes match and that the user level is above 2.
 * Each failed check shows its own message in the cwts label. Only full success stores the "enter"
 * marker and the user number in session and redirects to the admin index; the admin list page
 * checks that same marker before it shows anything.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;

namespace raltarex.Admin
{
    public class Default : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox TextLoginName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox TextPWD;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.TextBox TextValidate;
        protected System.Web.UI.WebControls.Image ImageCheck;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.Label cwts;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
    
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "中游后台管理中心";
        }

        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            User users = new User();
            MUser member = new MUser();

            member.UserName = TextLoginName.Text;
            string pwd = TextPWD.Text;
            // The captcha compare below is an exact string match, so the input is upper-cased; it
            // can only succeed when the stored CheckCode is also upper-case.
            string validate = TextValidate.Text.ToUpperInvariant();

            // The code is read before the user lookup, so even an attempt with an unknown user
            // uses it up. With no code in session, checkCode is null and never equals the non-null
            // input.
            string checkCode = (string)Session["CheckCode"];
            Session.Remove("CheckCode");//验证码只用一次

            member = users.GetInfoByUserName(member.UserName);
            if (member != null)
            {
                // The MD5 hex digest is 32 characters, so Substring keeps all of it. It is
                // compared as-is with member.Pwd, so stored passwords must be the same lower-case
                // hex form.
                pwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "MD5").ToLower().Substring(0, 32);
                if (validate == checkCode)
                {
                    if (member.Pwd.ToString() == pwd)
                    {
                        // Levels 0 to 2 are refused; level 3 or higher gets in.
                        if (member.Userlevel > 2)
                        {
                            Session["enter"] = "Congratulated";
                            Session["Number"] = member.Number;
                            // Response.Redirect(string) ends the response itself by throwing
                            // ThreadAbortException, so the following End is not reached.
                            Response.Redirect("/AdminInfo/Index.aspx");
                            Response.End();
                        }
                        else
                        {
                            cwts.Visible = true;
                            cwts.Text = "你无权限进行操作，非管理员请关闭本页面！";
                        }
                    }
                    else
                    {
                        cwts.Visible = true;
                        cwts.Text = "密码错误！请重新输入。";
                    }
                }
                else
                {
                    cwts.Visible = true;
                    cwts.Text = "验证码错误！请重新输入。";
                }
            }
            else
            {
                cwts.Visible = true;
                cwts.Text = "用户名不存在！非管理员请关闭本页面！";
            }       
          
        }
    }
}
