/*
 * Top-up order form. On first view it resolves the logged-in user, sends anyone without a valid
 * login to /Login/, and fills both username boxes with that user's name. Submitting copies the
 * username, server and amount choices into the session keys cz_username, cz_fwq and cz_money, then
 * moves on to CZorderLast.aspx. The second button resets the form.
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
    /// 充值下单界面
    /// </summary>
    public partial class CZorder : System.Web.UI.Page
    {
        User uobj = new User();
        private MUser uinfo;
        raltarex.PassComment.IsLogin il = new raltarex.PassComment.IsLogin();
        protected string passusername = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                IsLogins();
                // IsLogins leaves uinfo null when verification fails; Redirect ends the request,
                // so the name lines below are not reached.
                if (uinfo == null)//登录信息对不上
                {
                    Response.Redirect("/Login/");
                }
                passusername = uinfo.UserName;
                Pass_Username.Text = passusername;
                Pass_Usernamerpt.Text = passusername; 
            }
        }
        
        /// <summary>
        /// There are three outcomes. With no login marker, the user is redirected. If UserName is
        /// in session, IsIFLogin checks it against UserNumber before the user is loaded. If only
        /// UserNumber is present, the user is loaded directly by key. The second path expects
        /// UserNumber to be set whenever UserName is.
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
                    if (il.IsIFLogin(Session["UserName"].ToString(), Session["UserNumber"].ToString()))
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
        /// 订单提交
        /// </summary>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {

            // Only the first username box is passed on; the repeat box is not read here.
            Session["cz_username"] = Pass_Username.Text;
            Session["cz_fwq"] = ddl_fwq.SelectedValue;
            Session["cz_money"] = ddl_money.SelectedValue;
            Response.Redirect("/PassHome/CZorderLast.aspx");
        }
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            Pass_Username.Text = "";
            Pass_Usernamerpt.Text = "";
            // Setting SelectedValue needs an item with exactly this placeholder value in each
            // list, otherwise DropDownList throws.
            ddl_fwq.SelectedValue = "请选择";
            ddl_money.SelectedValue = "请选择";
        }
    }
}
