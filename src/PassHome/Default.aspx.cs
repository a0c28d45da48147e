/*
 * Account centre page. On first load, when UserNumber is in the session, it loads that user and
 * fills public string fields: avatar URL, name, level label, last modify time and number. It then
 * calls CDKJH to set the activation link. IsLogins redirects to /Login/ when the session is not
 * marked as logged in. Otherwise it checks the stored name and number through IsLogin.IsIFLogin
 * and, if they match, loads uinfo.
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
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.PassHome
{
    public partial class Default : System.Web.UI.Page
    {

        private RaltaRex.BaseClass.BLL.User uobj = new RaltaRex.BaseClass.BLL.User();

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl jhwowoshow;

        #region 获取用户信息

        private MUser uinfo;
        public string UserimgUrl;
        public string UserName;
        public string UserNumber;
        public string TimeUpDay;
        public string Userlevel;

        #region 判断登录
        /// <summary>
        /// 初始化登录
        /// </summary>
        public void IsLogins()
        {
            if (Session["Login"] != "Congratulated")
            {
                System.Web.HttpContext.Current.Response.Redirect("/Login/");
            }
            else
            {
                if (Session["UserName"] != null)
                {
                    raltarex.PassComment.IsLogin isl = new raltarex.PassComment.IsLogin();
                    // The name and number must both be in the session, and IsIFLogin must accept
                    // them, before uinfo is loaded.
                    if (isl.IsIFLogin(Session["UserName"].ToString(), Session["UserNumber"].ToString()))
                    {
                        uinfo = isl.LoginInfo(Convert.ToInt32(Session["UserNumber"]));
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.Page.Title = "星岸通行证中心";
                // Without UserNumber in the session nothing is filled, and every display field
                // stays null.
                if (Session["UserNumber"] != null)
                {
                    uinfo = uobj.GetInfoByPK(Convert.ToInt32(Session["UserNumber"]));
                    raltarex.PassComment.IsLogin isl = new raltarex.PassComment.IsLogin();
                    if (uinfo != null)
                    {

                        UserimgUrl = isl.GetUserInfo_UserImg(uinfo.Number);

                        UserName = uinfo.UserName;
                        // Levels 1 to 3 map to ordinary, platinum and administrator labels; any
                        // other level leaves Userlevel null.
                        if (uinfo.Userlevel == 1)
                        {
                            Userlevel = "普通用户";
                        }
                        else if (uinfo.Userlevel == 2)
                        {
                            Userlevel = "白金用户";
                        }
                        else if (uinfo.Userlevel == 3)
                        {
                            Userlevel = "星岸管理员";
                        }
                        // This is the ModifyTime that the login page updates on a name login.
                        TimeUpDay = uinfo.ModifyTime;
                        UserNumber = uinfo.Number.ToString();
                        CDKJH(Convert.ToInt32(Session["UserNumber"]));
                    }
                }
            }
        }
        #endregion

        protected void CDKJH(int number)
        {

            RaltaRex.BaseClass.BLL.CDK cdks = new RaltaRex.BaseClass.BLL.CDK();

            // A non-positive number leaves jhwowoshow unchanged.
            if (number > 0)
            {
                // Any CDK row carrying this user number counts as activated and shows green text;
                // otherwise a red link to Jhwowo.aspx is shown.
                if (cdks.GetListInfo(1, "", "UserNumber=" + number, "").Rows.Count > 0)
                {

                    jhwowoshow.InnerHtml = "<a style='color:Green;'>已激活</a>";
                }
                else
                {

                    jhwowoshow.InnerHtml = "<a style='color:Red;' href='/PassHome/Jhwowo.aspx'>激活</a>";
                }




            }
        }
    }
}
