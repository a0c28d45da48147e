/*
 * Page where a logged-in user writes a new log entry or, with Lid in the query string, edits an
 * existing one. Page_Load always runs UserLoginManager first. It redirects to /Login/ unless the
 * session is logged in and the stored token matches one rebuilt from session values, and it sets
 * sessionNum, which the submit handler later uses to check ownership. On the first request,
 * BindingLog fills the form for editing. The button handler then updates or inserts, and on
 * success redirects to Log2.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.BLL;
using raltarex.PassComment;
using RaltaRex.BaseClass.PublicCommon;
namespace raltarex.Home
{
    public class AddLog : System.Web.UI.Page
    {

        //调用用户信息
        public int sessionNum = 0;

        public AllUserInfos au;

        protected Homeleft Homeleft1;
        protected HtmlGenericControl fbrz;
        protected TextBox tb_title;
        protected raltarex.Ubb.ZyUbb ZyUbb1;
        protected ImageButton But_TJ;
        protected Label Lb_Acc;

        public raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();

        /// <summary>
        /// -1 means Lid has not been read yet. A missing or non-numeric Lid becomes 0, which
        /// selects insert mode.
        /// </summary>
        protected int _Logid = -1;
        protected virtual int Logid
        {
            get
            {
                if (_Logid == -1)
                {
                    int.TryParse(Request.QueryString["Lid"], out _Logid);
                }
                return _Logid;
            }
            set
            {
                _Logid = value;
            }
        }


        //判断用户是否已经登录了，如果没有跳转到登录界面。
        public void UserLoginManager()
        {

            if (Session["Login"] == "Congratulated")
            {
                sessionNum = Convert.ToInt32(Session["UserNumber"]);


                //取用户的TOKEN!
                //先构造一个相同的TOKEN，与用户表中的TOKEN比对一下就知道
                string tokentmp = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
                // MD5 of a fixed prefix, the user name and the user number, as lowercase hex. MD5
                // hex is 32 characters, so Substring keeps all of it.
                tokentmp = FormsAuthentication.HashPasswordForStoringInConfigFile(tokentmp, "MD5").ToLower().Substring(0, 32);

                User usertmp = new User();

                // A token mismatch sends the user to /Login/ and stores the current path in
                // LastUrl, just as a missing login flag does.
                if (usertmp.GetInfoByUserName(Session["UserName"].ToString()).Token != tokentmp)
                {
                    Session["LastUrl"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                    Response.Redirect("/Login/");
                }

            }
            else
            {

                Session["LastUrl"] = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                Response.Redirect("/Login/");
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, so every submit is rechecked, and sessionNum is set before
            // the button's click handler runs.
            this.UserLoginManager();//提交时也要是登录的用户
            if (!IsPostBack)
            {
                Page.Title = "添加日志-云帆游戏平台";
                this.BindingLog();
            }
        }


        /// <summary>
        /// 编辑模式时绑定要编辑的日志
        /// </summary>
        public void BindingLog()
        {
            if (Logid > 0)
            {
                // Replaces the publish heading with an edit link while an entry is being edited.
                fbrz.InnerHtml = "<a href='/Home/AddLog.aspx?Lid=" + Logid + "'>编辑日志</a>";

                Log logs = new Log();


                MLog log = logs.GetInfo(Logid);

                this.tb_title.Text = log.Title;
                this.ZyUbb1.ContentValue = log.LogText;

            }
        }

        /// <summary>
        /// 发布日志，含编辑模式时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // A positive Lid means update; otherwise a new entry is inserted.
            if (Logid > 0)
            {

                MLog mLog = new MLog();

                Log logs = new Log();

                //修改！！需要再次构建！
                string title = this.tb_title.Text;
                string content = ZyUbb1.ContentValue;

                //构建
                mLog.LogText = content;

                mLog.ID = Logid;
                mLog.Title = title;
                // Modify time is stored as the server's local time formatted as a string.
                mLog.ModifyTime = DateTime.Now.ToString();

                // Updates only when the stored entry belongs to sessionNum. If the entry is
                // missing, ?. gives null, the comparison fails, and && skips UpdateInfo.
                if (logs.GetInfo(Logid)?.MyNumber == sessionNum && logs.UpdateInfo(mLog))//只能改自己的日志
                {
                    Response.Redirect("/Home/Log2.aspx");
                }
                else
                {
                    this.Lb_Acc.Text = "更新失败！";
                }

            }
            else
            {
                //构建这个实体类MODEL
                MLog mLog = new MLog();

                //构建这个实体类的调用方法BLL
                Log logs = new Log();

                //验证字符
                string title = this.tb_title.Text;
                string content = ZyUbb1.ContentValue;


                // Title must be 1 to 49 characters; for example, a 50-character title gets the
                // range message.
                if (title.Length > 0 && title.Length < 50)
                {
                    // Content needs at least 6 characters.
                    if (content.Length > 5)
                    {

                        // New entries start with a click count of 1.
                        mLog.Click = 1;
                        mLog.LogText = content;
                        // The owner is the session user number, the same value UserLoginManager
                        // stored in sessionNum.
                        mLog.MyNumber = Convert.ToInt32(Session["UserNumber"]);
                        mLog.Title = title;


                        // A positive InsertInfo result counts as success and redirects to the log
                        // list.
                        if (logs.InsertInfo(mLog) > 0)
                        {
                            Response.Redirect("/Home/Log2.aspx");
                        }
                        else
                        {
                            this.Lb_Acc.Text = "发布失败！！";
                        }
                    }
                    else
                    {
                        this.Lb_Acc.Text = "内容字数必须大于5个字符小于，2000字以内！";
                    }
                }
                else
                {


                    this.Lb_Acc.Text = "标题字数在0-50之间！";
                }

            }


        }
    }
}
