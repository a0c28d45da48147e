/*
 * Registration-complete page. It shows the new user's name and number only when Session["acc"]
 * holds the success marker. Its button logs that user in by writing the same session keys that the
 * PassHome pages check.
 */
using System;
using System.Web.UI;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;
using raltarex.PassComment;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.BLL;

namespace raltarex.Reg
{
    /// <summary>
    /// 注册成功界面
    /// </summary>
    public partial class Regend : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                // Convert.ToString turns a missing entry into an empty string, so an unset key
                // leads to the redirect.
                if (Convert.ToString(Session["acc"]) == "注册成功")
                {
                    this.Page.Title = "注册成功";

                    LB_name.Visible = true;
                    LB_number.Visible = true;
                    LB_name.Text = Session["UserName"].ToString() ;
                    LB_number.Text = Session["UserNumber"].ToString();

                }
                else
                {
                    Response.Redirect("/Reg/Default.aspx");//还没有注册，去注册
                }
            }
        }
        protected void IntoPassUserInfo_Click(object sender, ImageClickEventArgs e)
        {
          
            // The name and number are read back from the labels, whose text survives the postback
            // in view state; UserNumber is therefore stored as a string.
            Session["Login"] = "Congratulated";
            Session["UserName"] = LB_name.Text;
            Session["UserNumber"] = LB_number.Text;
            Response.Redirect("/PassHome/");
           
        }
    }
}
