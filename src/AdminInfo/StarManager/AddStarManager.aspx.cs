/*
 * Admin form that adds a user to a board's member box. The board id comes from the starid query
 * string; the user is given by numeric account, along with a member type number. Page_Init turns
 * away sessions without the admin marker, Page_Load shows the board's title, and the submit
 * handler checks the board id and the user before inserting. Each outcome is shown by making the
 * PIC_msg row visible and filling it with a styled success or error message.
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
namespace raltarex.AdminInfo.StarManager
{
    public class AddStarManager : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label Lb_StarName;
        protected TextBox Tb_BBsNum;
        protected TextBox Tb_MemberNum;
        protected HtmlTableRow PIC_msg;
        protected HtmlGenericControl PIC_msg_Text;
        protected Button btnSubmit;
        protected Button btnCancel;
        protected ValidationSummary ValidationSummary1;
        protected Literal ltlTip;

        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }

        }

        /// <summary>
        /// -1 marks the query string as unread. A missing or non-numeric starid becomes 0, which is
        /// treated as no board.
        /// </summary>
        protected int _Starid = -1;
        protected virtual int Starid
        {
            get
            {
                if (_Starid == -1)
                {
                    int.TryParse(Request.QueryString["starid"], out _Starid);
                }
                return _Starid;
            }
            set
            {
                _Starid = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            // Runs on every request, postbacks included, so the board title stays shown after a
            // submit.
            if (Starid > 0)
            {
                Star_Main star = new Star_Main();
                Lb_StarName.Text = star.GetInfo(Starid).StarTitle.ToString();
            }
        }



        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //星光在线ID
            if (Starid > 0)
            {

            // Convert.ToInt32 throws on empty or non-numeric text.
            int userNumber = Convert.ToInt32(Tb_MemberNum.Text);

                //验证数字帐号是否存在！！
                User users = new User();

                // The box entry is written only when GetInfoByPK finds an account with this
                // number; otherwise the invalid-account message is shown.
                if (users.GetInfoByPK(userNumber) != null)
                {

                //构建这个实体类MODEL
                MStar_Box model = new MStar_Box();
                //构建这个实体类的调用方法BLL
                Star_Box starBox = new Star_Box();

                model.StarID = Starid;
                model.MyNumber = userNumber;
                // Member type is parsed from the second text box in the same way, so it also
                // throws on non-numeric text.
                model.MemberType = Convert.ToInt32(Tb_BBsNum.Text);



                // A positive return from InsertInfo counts as success; zero or less shows the
                // failure message.
                if (starBox.InsertInfo(model) > 0)
                {
                    // Each outcome sets both the row's display style and the message's border
                    // colours: green for success, orange-red for every error.
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img src='/Reg/Images/ts3.gif' alt='' align='absmiddle'  />添加成功！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #8FBD06; background-color:#F2FBDB; color:#618004; width:200px; padding:5px;";

                }
                else
                {
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />添加失败！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";

                }

                
            }
                else
                {
                    PIC_msg.Style.Value = "display:block;";
                    PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />输入的用户数字帐号无效！";
                    PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
                
                }
              }
            else
            {

                PIC_msg.Style.Value = "display:block;";
                PIC_msg_Text.InnerHtml = "<img alt='' style='margin-right:3px;' align='absmiddle' src='/Reg/Images/ts2.gif' />找不到该版块！";
                PIC_msg_Text.Style.Value = "border:solid 1px #FE5600; background-color:#FFEEEE; color:#FE5600; width:400px; padding:5px;";
            }

        }

        /// <summary>
        /// Returns to the page stored in Session["accback"] when there is one, otherwise to the
        /// board box list.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            if (Session["accback"] != null)
            {

                Response.Redirect(Session["accback"].ToString());
            }
            else
            { Response.Redirect("/AdminInfo/StarManager/StarBoxList.aspx"); }

        }

    }
}
