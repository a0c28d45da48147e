/*
 * Lists user accounts in a paged repeater, searches by user name, and deletes a user named in the
 * query string. Page_Init redirects when the session flag is not set. On the first request
 * DeleteInfo runs before the default bind. On postbacks Page_Load only sets the pager callback to
 * rerun either the name search or the unfiltered list. The default bind also fills countnumber and
 * LeaveNumberManger alongside _recordCount.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.PublicCommon;
using System.Data;

namespace raltarex.AdminInfo.PassManager
{
    public partial class PassInfo_Get : System.Web.UI.Page
    {
        //权限类
        protected raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();
        #region// 跳转到后台首页
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
        }
        #endregion
        #region// 初始化页面
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DeleteInfo();
                BindForAllUsers(Pager1.CurrentPageIndex, Pager1.PageSize);
            }
            else if (this.Tb_SelectText.Text.Length > 0)
            {
                // A non-empty search box at postback means paging reruns the name search instead
                // of the full list.
                this.Pager1.OnPageIndexChanged = delegate { ImageButton1_Click(null, null); };//搜索之后翻页，仍按搜索条件
            }
            else
            {
                this.Pager1.OnPageIndexChanged = BindForAllUsers;
            }
        }
        #endregion

        protected virtual int recordCount
        {
            get { return this._recordCount; }
        }

        #region// 加载数据
        public void BindForAllUsers(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            User ui = new User();
            DataTable dtUsers = ui.GetPagingInfo(PageSize, PageIndex, field, condetion, orderby, ref this._recordCount);
            this.Pager1.RecordCount = this._recordCount;
            rpt.DataSource = dtUsers;
            rpt.DataBind();
        }
        public void BindForAllUsers(int PageIndex, int PageSize)
        {
            User ui = new User();
            // The default list has no filter and is ordered by CreateTime ascending. GetPagingInfo
            // takes the size before the index, and the ref argument receives the total row count.
            DataTable dtUsers = ui.GetPagingInfo(PageSize, PageIndex, "", "", "CreateTime asc", ref this._recordCount);
            this.Pager1.RecordCount = this._recordCount;
            // LeaveNumberManger is the number of entries GetListInfo returns for Userlevel>=3. It
            // is computed only in this overload, so a search bind leaves the previous value.
            LeaveNumberManger = ui.GetListInfo(1000, "Userlevel>=3", "CreateTime asc").Count;
            // countnumber copies the pager's total, which was just set from _recordCount on the
            // previous line.
            countnumber = this.Pager1.RecordCount;
            rpt.DataSource = dtUsers;
            rpt.DataBind();
        }
        #endregion

        protected int _recordCount = -1;
        protected int countnumber = -1;
        protected int LeaveNumberManger = -1;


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

        #region// 删除数据
        protected virtual void DeleteInfo()
        {
            User user = new User();
            // Deletion needs a positive id and a token query value equal to pa.Token(). Without
            // both, nothing is deleted and Page_Load binds the list as usual.
            if (this.id > 0 && Request.QueryString["token"] == pa.Token())
            {
                if (user.DeleteInfo(this.id))        //如果删除操作失败则执行DeleteFail()，成功则执行DeleteAfter();
                {
                    DeleteAfter();
                }
                else
                {
                    DeleteFail();
                }
                DeleteAfter();
            }
        }
        protected virtual void DeleteFail()
        {

            // On failure an alert script goes into ltlTip.
            this.ltlTip.Text = ScriptHelper.GetAlertAndBack("数据不存在！");

        }
        protected virtual void DeleteBefore()
        {

        }
        protected virtual void DeleteAfter()
        {
            // Rebinds the current page with the default unfiltered list.
            BindForAllUsers(Pager1.CurrentPageIndex, Pager1.PageSize);
        }


        #endregion
        #region// 根据用户昵称进行搜索
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (this.Tb_SelectText.Text.Length > 0)
            {
                string k = this.Tb_SelectText.Text.Replace("'", "''");
                // Doubling single quotes keeps the typed text inside the SQL literal. The filter
                // matches any UserName containing the text.
                BindForAllUsers(this.Pager1.CurrentPageIndex, this.Pager1.PageSize, "", "UserName like '%" + k + "%'", "");
            }
            else
            {
                this.BindForAllUsers(this.Pager1.CurrentPageIndex, this.Pager1.PageSize);
            }
        }
        #endregion

    }
}
