/*
 * Guards the game-upload page. On the button click it checks the session login marker, reads the
 * user number from the session and loads that user, redirecting to /Dev/UpGame.aspx only when
 * Userlevel is 3 or higher. Every failed check writes an alert script into Literal1 instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.Dev
{
    public class Default1 : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;

        protected int _SessionNumber = -1;
        /// <summary>
        /// -1 marks not yet read. A missing UserNumber converts to 0 through Convert.ToInt32(null)
        /// and is cached, and the click handler treats that as not an administrator.
        /// </summary>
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
            set
            {
                _SessionNumber = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (Session["Login"] == "Congratulated")
            {
                if (SessionNumber > 0)
                {


                    RaltaRex.BaseClass.BLL.User users = new RaltaRex.BaseClass.BLL.User();
                    // Levels 3 and up pass; a user at level 2, for example, gets the
                    // non-administrator alert.
                    if (users.GetInfoByPK(SessionNumber).Userlevel >= 3)
                    {
                        Response.Redirect("/Dev/UpGame.aspx");
                    }
                    else
                    {
                        Literal1.Text = ScriptHelper.GetAlertAndBack("非管理员,您不能进行游戏上传和添加！");
                    }
                }
                else
                {
                    Literal1.Text = ScriptHelper.GetAlertAndBack("非管理员,您不能进行游戏上传和添加！");
                }
            }
            else
            {
                Literal1.Text = ScriptHelper.GetAlertAndBack("请登录后再进行操作！");
            }

        }
    }
}
