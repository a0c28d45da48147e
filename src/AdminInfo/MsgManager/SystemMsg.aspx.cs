/*
 * Admin page that sends one system message to every user row returned by
 * Pass_UserInfo.GetListInfo. The first load only counts those rows into AllNumbers for display. On
 * submit the list is fetched again, and one type-2 MMsg per row is inserted, sent from the admin's
 * Session["Number"]. A failure is reported for its row without stopping the loop, and a completion
 * alert is written at the end either way.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.PublicCommon;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;


namespace raltarex.AdminInfo.MsgManager
{
    public class SystemMsg : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox tb_systemMsg;
        protected HtmlTableRow Pwd_Frames;
        protected Button btnSubmit;
        protected ValidationSummary ValidationSummary1;
        protected Literal ltlTip;

        /// <summary>
        /// Stays -1 on postbacks, since only the first load counts users.
        /// </summary>
        public int AllNumbers = -1;
        #region 页面初期化

        /// <summary>
        /// 页面初期化
        /// </summary>
        /// <param name="sender">初始化控制对象</param>
        /// <param name="e">该件参数</param>
        protected void Page_Init(object sender, EventArgs e)
        {
            //未登录的场合必须跳转到登录页面
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Pass_UserInfo pu = new Pass_UserInfo();
                // Counts the rows returned for this call with 10000 and "Pass_Number"; the submit
                // handler repeats the same call to build its recipient list.
                AllNumbers = pu.GetListInfo(10000, "Pass_Number", "","").Rows.Count;
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Msg msg = new Msg();
            Pass_UserInfo pu = new Pass_UserInfo();
            DataTable dt = pu.GetListInfo(10000, "Pass_Number", "", "");

            foreach (DataRow row in dt.Rows)
            {

                // Each row has its own try, so one bad row or failed insert writes an alert and
                // the loop carries on with the next user.
                try
                {
                    MMsg mmsg = new MMsg();
                    mmsg.MsgText = this.tb_systemMsg.Text;
                    mmsg.MsgType = 2;
                    // Convert.ToInt32 turns a missing Session["Number"] into 0, which then becomes
                    // the sender.
                    mmsg.MyNumber = Convert.ToInt32(Session["Number"]);
                    mmsg.TooNumber = Convert.ToInt32(row["Pass_Number"]);
                    // An InsertInfo result of 0 or less counts as a failure for this recipient.
                    if (msg.InsertInfo(mmsg) > 0)
                    {
                    }
                    else 
                    {
                        Response.Write(ScriptHelper.GetAlertAndBack("发送失败！"));
                    }

                }
                catch 
                { 
                    Response.Write(ScriptHelper.GetAlertAndBack("发送失败！"));
                }
      
            }
            // Written after the loop even when some rows failed, so the response can hold several
            // failure alerts ahead of this one.
            Response.Write(ScriptHelper.GetAlertAndBack("全部发送完成！"));
            this.tb_systemMsg.Text = "";
        }
    }
}
