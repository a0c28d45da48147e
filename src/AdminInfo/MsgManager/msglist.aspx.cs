/*
 * Admin page that lists type-2 messages in a Repeater paged by an AspNetPager. On first load it
 * can also delete a message group named by the "str" query value. DataBindforListpage fetches the
 * whole DataView and wraps it in a PagedDataSource sized and positioned from the pager. It sets
 * the pager's record count from the full view. The delete runs only when "str" is non-empty and
 * the "token" query value equals PublicAcc.Token().
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using raltarex.PassComment;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.AdminInfo.MsgManager
{
    public class MsgList : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Repeater rpt;
        protected AspNetPager AspNetPager1;
        protected Literal ltlTip;

        #region 私有变量

        protected int _recordCount = -1;
        public PublicAcc pa = new PublicAcc();

        #endregion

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
        protected string _delstr = string.Empty;
        /// <summary>
        /// _delstr starts as string.Empty, and the getter reads "str" only while the cache is
        /// empty. When "str" is absent the cache becomes null, which no longer equals "", so later
        /// reads return null without reading the query again.
        /// </summary>
        protected virtual string delstr
        {
            get
            {
                if (_delstr == "")
                {
                    _delstr = Request.QueryString["str"];
                }
                return _delstr;
            }
            set
            {
                _delstr = value;
            }
        }
        protected virtual int recordCount
        {
            get
            {
                return _recordCount;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The list is bound before delMsg runs, so the rows bound in this request are read
                // before any delete takes place.
                DataBindforListpage();
                delMsg();
            }
        }

        /// <summary>
        /// 数据集列表设定
        /// </summary>
        public void DataBindforListpage()
        {

            Msg m = new Msg();
            DataView dvlist = m.GetMsgListForType2();


            PagedDataSource pagedData = new PagedDataSource();
            pagedData.AllowPaging = true;
            pagedData.PageSize = AspNetPager1.PageSize;
            //分页控件的页索引从1开始，而PagedDataSource对象的
            //CurrentPageIndex属性页索引从0开始，所以要 CurrentPageIndex ＝ PageIndex －１
            pagedData.CurrentPageIndex = AspNetPager1.CurrentPageIndex - 1;
            pagedData.DataSource = dvlist;
            // RecordCount comes from the full view, not the current page. For example, with 45
            // rows, PageSize 20 and the pager on page 2, CurrentPageIndex is 1 and the Repeater
            // gets rows 20 to 39.
            AspNetPager1.RecordCount = dvlist.Count;

            rpt.DataSource = pagedData;
            rpt.DataBind();

        }



        /// <summary>
        /// 分页器改变当前页后执行
        /// </summary>
        /// <param name="sender">发生该事件的对象</param>
        /// <param name="e">该件参数</param>
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            // Paging rebinds from a fresh fetch of the whole list rather than from a cached view.
            DataBindforListpage();
        }

        public void delMsg() 
        {
            // Needs both a non-empty message key and a matching token; without either, the request
            // only lists messages.
            if (delstr != String.Empty && delstr != null && Request.QueryString["token"] == pa.Token())
            {
                Msg msg = new Msg();
                // DelMsglist's result is treated as a count, and any value above zero reports
                // success.
                if (msg.DelMsglist(delstr) > 0)
                {
                    Response.Write(ScriptHelper.GetAlertAndBack("删除成功，成功删除了此类消息！"));
                }
                else
                {
                    Response.Write(ScriptHelper.GetAlertAndBack("删除失败！"));
                }
            }
        }
    }

}
