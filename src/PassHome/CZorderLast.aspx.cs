/*
 * On first load, checks the session login and loads the current user into uinfo. The session's
 * user number and its cz_username, cz_fwq and cz_money values are exposed through lazily cached
 * properties. Each property reads its session key on first access and keeps the result for the
 * rest of the request.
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
    public partial class CZorderLast : System.Web.UI.Page
    {
        User uobj = new User();
        IsLogin il = new IsLogin();
        RaltaRex.BaseClass.Model.MUser uinfo;
        /// <summary>
        /// -1 marks "not read yet". A missing session value converts to 0 and is cached, so later
        /// reads skip the session.
        /// </summary>
        protected int _SessionNumber = -1;
        protected virtual int SessionNumber 
        { 
            get
            {
                if (_SessionNumber == -1)
                {
                    _SessionNumber = Convert.ToInt32(Session["UserNumber"]);
                }
                return _SessionNumber;
            }
            set { _SessionNumber = value; }
        }
        protected string _cz_username = string.Empty;
        protected virtual string cz_username
        {
            get
            {
                // The empty string marks "not read yet". If the session value is missing or empty,
                // the session is read again on every access; cz_fwq and cz_money behave the same
                // way.
                if (_cz_username == string.Empty)
                {
                    _cz_username = Convert.ToString(Session["cz_username"]);
                }
                return _cz_username;
            }
            set { _cz_username = value; }
        }
        protected string _cz_fwq = string.Empty;
        protected virtual string cz_fwq
        {
            get
            {
                if (_cz_fwq == string.Empty)
                {
                    _cz_fwq = Convert.ToString(Session["cz_fwq"]);
                }
                return _cz_fwq;
            }
            set { _cz_fwq = value; }
        }
        protected string _cz_money = string.Empty;
        protected virtual string cz_money
        {
            get
            {
                if (_cz_money == string.Empty)
                {
                    _cz_money = Convert.ToString(Session["cz_money"]);
                }
                return _cz_money;
            }
            set { _cz_money = value; }
        }
        /// <summary>
        /// Redirects to /Login/ without the login marker. Otherwise it fills uinfo through IsLogin
        /// when UserName is present and IsIFLogin passes, or by primary key when only UserNumber is
        /// present. A failed IsIFLogin leaves uinfo null and does not redirect.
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
                    // Expects UserNumber to be set whenever UserName is; a null UserNumber here
                    // throws NullReferenceException.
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
        #region 返回
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
        }
        #endregion
    }
    
}
