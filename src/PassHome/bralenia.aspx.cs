/*
 * Page whose only work, on first load, is the session login check in IsLogins. That check
 * redirects to /Login/ without the login marker and otherwise loads the current user into uinfo.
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
    public partial class C_Game_bralenia : System.Web.UI.Page
    {
        User uobj = new User();
        IsLogin il = new IsLogin();
        RaltaRex.BaseClass.Model.MUser uinfo;
        /// <summary>
        /// uinfo is filled through IsLogin only when UserName is present and IsIFLogin passes, or
        /// else by primary key when only UserNumber is present. A failed IsIFLogin leaves it null,
        /// with no redirect.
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
                    if (il.IsIFLogin(Session["UserName"].ToString(), Session["UserNumber"].ToString()))
                    {
                        uinfo = il.LoginInfo(Convert.ToInt32(Session["UserNumber"]));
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
                IsLogins();
               
            }
        }
    }
    
}
