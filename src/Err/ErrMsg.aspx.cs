/*
 * Error page that reads Errid from the query string and shows the matching fixed message in
 * Label1. Errstring maps codes 0 to 5 to messages; any other code gives an empty label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
 
namespace raltarex.Err
{
    public partial class ErrMsg : System.Web.UI.Page
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        #region 变量属性
        protected int _id = -1;
        /// <summary>
        /// 接收Errid
        /// </summary>
        protected virtual int Errid
        {
            get
            {
                // A missing or non-numeric Errid parses to 0, so the generic code-0 message is
                // shown.
                if (_id == -1)
                {
                    int.TryParse(Request.QueryString["Errid"], out _id);
                }
                return _id;
            }
            set { _id = value; }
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
                if (Errid != -1)
                {
                    Label1.Text = Errstring(Errid);
                }
                else
                {
                    // This branch is reached only when the query holds Errid=-1 literally; it
                    // shows the same code-0 message.
                    Label1.Text = Errstring(0);
                }
            }
        }

        /// <summary>
        /// 获取该错误的描述
        /// </summary>
        /// <param name="ErrNum"></param>
        /// <returns></returns>
        public string Errstring(int ErrNum)
        {
            string str = string.Empty;
            // The codes mean: 0 generic wrong place, 1 missing game, 2 not logged in, 3 not a
            // valid user, 4 missing article, 5 missing star.
            switch (ErrNum)
            {
                case 0:
                    str = "对不起，你进错门了！";
                    break;
                case 1:
                    str = "对不起，找不到您要玩的游戏，或者是该游戏已被删除！";
                    break;
                case 2:
                    str = "对不起你没有登录无法进行操作！";
                    break;
                case 3:
                    str = "对不起,你不是本站的合法用户,不能进行该操作！";
                    break;
                case 4:
                    str = "对不起,这篇文章不存在,请返回首页！";
                    break;
                case 5:
                    str = "对不起,找不到这个星球！请返回首页！";
                    break;
            }

            return str;
        }
    }
}
