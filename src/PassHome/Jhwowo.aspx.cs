/*
 * Activation page that spends a one-time code to register the logged-in user's account on the game
 * server. After the login check, the click handler confirms the code exists and is not marked
 * used. It then asks the server at the GameServerUrl setting for a session key and sends a
 * register request with the user's name, password and that key. Only on result "1" does it mark
 * the code used by this user and go to /PassHome/; other results are shown as alerts through
 * ltlTip.
 */
using System;
using System.Web.UI;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using raltarex.PassComment;
using System.Data.SqlClient;

namespace raltarex.PassHome
{
    /// <summary>
    /// 激活窝窝世界界面
    /// </summary>
    public partial class Jhwowo : System.Web.UI.Page
    {
        User uobj = new User();
        private MUser uinfo;
        Pass_UserInfo userobj = new Pass_UserInfo();
        private MPass_UserInfo userinfo = new MPass_UserInfo();
        raltarex.PassComment.IsLogin il = new raltarex.PassComment.IsLogin();
        protected PostAction pat = new PostAction();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.Page.Title = "激活窝窝世界";

                IsLogins();
            }
        }
        public void IsLogins()
        {
            raltarex.PassComment.IsLogin il;
            if (Session["Login"] != "Congratulated")
            {
                Response.Redirect("/Login/");
            }
            else
            {
                if (Session["UserName"] != null)
                {
                    il = new raltarex.PassComment.IsLogin();
                    if (il.IsIFLogin(Session["UserName"].ToString(),Session["UserNumber"].ToString()))
                    {
                        uinfo = il.LoginInfo(Convert.ToInt32(Session["UserNumber"]));
                    }
                }
                else if (Session["UserNumber"] != null)
                {
                    il = new raltarex.PassComment.IsLogin();
                    uinfo = uobj.GetInfoByPK(Convert.ToInt32(Session["UserNumber"]));
                }
            }
        }


        /// <summary>
        /// 激活
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            User user = new User();
            MUser muser = user.GetInfoByPK(Convert.ToInt32(Session["UserNumber"]));

            string cdkid = Pass_JHM.Text.Trim();
            CDK cdk = new CDK();

            // A code that is absent, or that already has used == 1, is rejected before any server
            // call is made.
            if (cdk.GetInfoByPK(cdkid) != null && cdk.GetInfoByPK(cdkid).used != 1)//用过的激活码不能再用
            {
                string posturl = System.Configuration.ConfigurationManager.AppSettings["GameServerUrl"];
                string req = pat.strParmsForSessionKey();
                string sessionReply = pat.PostModel(posturl, req);
                // Takes the 36 characters right after the last <sessionkey> tag; the tag itself is
                // 12 characters long, hence the +12.
                string skey = sessionReply.Substring(sessionReply.LastIndexOf("<sessionkey>") + 12, 36);
                string req2 = pat.strParmsForRequest(muser.UserName,muser.Pwd,skey);
                string registerReply = pat.PostModel(posturl, req2);
                // Reads the single character after the last <registerResult> tag, which is 16
                // characters long. If the tag is missing, LastIndexOf returns -1 and the read
                // starts at offset 15 instead.
                string registerResult = registerReply.Substring(registerReply.LastIndexOf("<registerResult>") + 16,1);
                if (registerResult == "1")
                {
                    if (Session["UserNumber"] != null)
                    {
                        // The code is marked used only after the server has accepted the
                        // registration, so a refused attempt leaves it spendable.
                        MCDK model = cdk.GetInfoByPK(cdkid);
                        model.UserNumber = Convert.ToInt32(Session["UserNumber"]);
                        model.used = 1;
                        cdk.UpdateInfo(model);

                        ltlTip.Text = "激活成功";
                        Response.Redirect("/PassHome/");
                    }
                    else
                    {
                        Response.Redirect("/Login/");
                    }
                }
                else if (registerResult == "2")
                {
                    // Result "2" means the account is already registered there; any other value is
                    // reported as the server being busy.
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
    }
}
