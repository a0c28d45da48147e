/*
 * Members-only page whose code only enforces login. On first view it runs IsLogins, which
 * redirects to /Login/ when the session lacks the login marker. Otherwise it loads the user from
 * session, verifying the name against the number first when a UserName is present.
 */
using System;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using raltarex.PassComment;
using System.Data.SqlClient;

namespace raltarex.PassHome
{
    /// <summary>
    /// c++主页面
    /// </summary>
    public partial class C_MainGames : System.Web.UI.Page
    {
        User uobj = new User();
        private MUser uinfo;
        raltarex.PassComment.IsLogin il = new raltarex.PassComment.IsLogin();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                IsLogins();
            }
        }
        /// <summary>
        /// uinfo stays null when IsIFLogin rejects the pair or neither session key is set; nothing
        /// here redirects in that case.
        /// </summary>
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
    }
}
