/*
 * Edits an existing account or creates a new one, depending on whether the query string carries a
 * positive id. Page_Init redirects when the session flag is not set. Page_Load ends the response
 * with an alert when the session user's level is below 2, and fills the form only on the first
 * request. BindDataInfo loads the User record and its Pass_UserInfo row, linked through the user's
 * Number, or switches the form to add mode. btnSubmit_Click repeats the id check. Editing updates
 * both records and redirects to the list page. Adding creates a random initial password, stores
 * its MD5 hash, inserts both records and shows the plain password in an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using raltarex.PassComment;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.AdminInfo.PassManager
{
    public partial class PassInfo_Admin : System.Web.UI.Page
    {
        #region// 跳转到后台首页
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
        #endregion
        #region// 页面初始化
        protected void Page_Load(object sender, EventArgs e)
        {

            // With no Number in the session the level check is skipped. The lookup here is by
            // Number, while the query string id is the User id.
            if (Session["Number"] != null)
            {
                int number = Convert.ToInt32(Session["Number"]);
                User ui = new User();
                if (ui.GetInfoByPK(number).Userlevel < 2)
                {
                    Response.Write(ScriptHelper.GetAlertAndBack("你的权限不够！"));
                    // Response.End stops the request here, so the form is never bound for a user
                    // below level 2.
                    Response.End();
                }
            }
            if (!IsPostBack)
            {
                BindDataInfo();
            }
        }
        #endregion

        #region// 获取传递的ID编号
        protected virtual int id
        {
            get
            {
                if (this._id == -1)
                {
                    int.TryParse(Request.QueryString["id"], out this._id);
                }
                return this._id;
            }
            set { this._id = value; }
        }
        protected int _id = -1;
        #endregion
        #region// 绑定数据
        public void BindDataInfo()
        {
            // The query id selects the User row. The Pass_UserInfo row is then fetched with
            // m.Number, not with the id.
            if (this.id > 0)  //当ID大于0时，则表示修改用户权限和信息，否则表示添加新用户
            {
                User u = new User();
                //根据id获取用户信息
                MUser m = u.GetInfo(id);
                this.rflusername.Text = m.UserName;
                this.rflusername.Enabled = false;
                this.Pwd_Frames.Visible = true;
                this.rflEmail.Text = m.UserEmail;

                Pass_UserInfo pus = new Pass_UserInfo();
                MPass_UserInfo mpus = pus.GetInfoByPK(m.Number);
                this.rflQQ.Text = mpus.QQ;
                // Selects the first dropdown item whose value text equals the stored level, for
                // example level 2 selects the item valued "2". If nothing matches, the default
                // selection stays.
                for (int i = 0; i < this.ddlPopedom.Items.Count; i++)
                {
                    if (ddlPopedom.Items[i].Value == m.Userlevel.ToString())
                    {
                        this.ddlPopedom.Items[i].Selected = true;

                        break;
                    }
                }
            }
            else
            {
                // In add mode the button text changes and the user name box becomes editable. In
                // edit mode the name box is disabled instead.
                this.btnSubmit.Text = "添加";
                this.rflusername.ReadOnly = false;
                rflEmail.Text = "";
                this.rflQQ.Text = "";

            }
        }
        #endregion

        #region// 取消
        protected void btnCancel_Click(object sender, EventArgs e)
        {

        }
        #endregion
        #region// 提交修改
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            MUser user = new MUser();         //实例化用户实体类
            MPass_UserInfo mpus = new MPass_UserInfo();
            User u = new User();              //实例化用户DAL层
            Pass_UserInfo pus = new Pass_UserInfo();
            if (this.id > 0)
            {
                // Only the ID, level, email and modify time are set on the user entity.
                user.ID = this.id;      //实例化用户实体类ID编号
                user.ModifyTime = System.DateTime.Now.ToString();
                user.Userlevel = Convert.ToInt32(this.ddlPopedom.SelectedValue);
                user.UserEmail = this.rflEmail.Text;
                // The profile row ID is found through id, then the user's Number, then
                // Pass_UserInfo, so the second update targets the row tied to this user.
                mpus.ID = pus.GetInfoByPK(u.GetInfo(id).Number).ID;
                mpus.ModifyTime = System.DateTime.Now.ToString();
                mpus.QQ = this.rflQQ.Text;

                // Because && short-circuits, a failed User update means the Pass_UserInfo update
                // is never attempted.
                if (u.UpdateInfo(user) && pus.UpdateInfo(mpus))     //如果修改成功，则跳转到PassInfo_Get.aspx
                {
                    Response.Redirect("PassInfo_Get.aspx");
                }
                else
                {
                    ltlTip.Text = ScriptHelper.GetAlertAndBack("修改失败");
                }
            }
            else
            {
                user.UserName = this.rflusername.Text;    //获取TXT[NAME]用户名称对实体类赋予数据
                //身份身份验证密码服务器加密：每个帐号一个随机的初始密码，添加成功时告诉管理员
                string FirstPwd = Guid.NewGuid().ToString("N").Substring(0, 8);
                // The MD5 hex string is 32 characters, so Substring(0, 32) keeps all of it.
                // ToLower stores it in lowercase.
                string NewPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(FirstPwd, "MD5").ToLower().Substring(0, 32);
                user.Pwd = NewPwd; //对实体类赋予数据
                DigitalAccount da = new DigitalAccount();
                // CreatelastNumber supplies the account number, which also links the profile row
                // through Pass_Number.
                user.Number = da.CreatelastNumber();
                user.Userlevel = Convert.ToInt32(this.ddlPopedom.SelectedValue);
                user.UserEmail = this.rflEmail.Text;
                user.Userlevel = 1;
                user.RealName = "";
                user.UserId = "0";
                user.SecondPwd = 0;
                user.ModifyTime = System.DateTime.Now.ToString();
                // The token hash mixes a fixed prefix with the user name and number, so it differs
                // for each account.
                string Tokenstr = "TOKEN_SALT_PLACEHOLDER" + user.UserName + user.Number;
                user.Token = FormsAuthentication.HashPasswordForStoringInConfigFile(Tokenstr, "MD5").ToLower().Substring(0, 32);
                mpus.Sex = "男";
                mpus.Pass_Number = user.Number;
                mpus.QQ = this.rflQQ.Text;
                mpus.ModifyTime = System.DateTime.Now.ToString();

                // Each insert returns a value greater than 0 on success. Short-circuiting means
                // the profile row is inserted only after the user insert succeeds.
                if (u.InsertInfo(user) > 0 && pus.InsertInfo(mpus) > 0)                   //如果添加操作返回大于0，则已插入
                {
                    Response.Write(ScriptHelper.GetAlertAndBack("恭喜注册成功！初始密码：" + FirstPwd));

                }
                else
                {
                    Response.Write(ScriptHelper.GetAlertAndBack("注册失败！"));
                }
            }
        }
        #endregion

        #region// 修改密码
        protected void btnSubmitPWD_Click(object sender, EventArgs e)
        {
        }
        #endregion

    }
}
