/*
 * Edits an existing forum post whose id is in the BBsid query string. The first GET loads its
 * title and body into the form. The image button reads the post again and checks that the user
 * passes one of three permission tests. It then checks that the title is 1 to 30 characters and
 * the body is over 5, saves with today's date and redirects to the post's page. Each failure
 * writes an alert script or a login prompt.
 */
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using raltarex.PassComment;
using System;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using RaltaRex.BaseClass;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.Star
{
    public partial class ModBBSInfos : System.Web.UI.Page
    {
        public IsLogin il = new IsLogin();
        public AllUserInfos Ai = new AllUserInfos();
        public PublicAcc Pa = new PublicAcc();


        #region   属性封装
        protected int _bbsid = -1;
        protected string _act = string.Empty;
        protected int _SessionNumber = -1;


        protected virtual int BBsid
        {
            get
            {
                if (_bbsid == -1)
                {
                    // A missing or non-numeric BBsid leaves 0, which both handlers treat as no
                    // post.
                    int.TryParse(Request.QueryString["BBsid"], out _bbsid);
                }
                return _bbsid;
            }
            set
            {
                _bbsid = value;
            }
        }
        protected virtual string Act
        {
            get 
            {
                // The query string is read on every get and overwrites _act, so a value set
                // through the setter is not returned.
                return _act = Request.QueryString["AC"]; 
            }
            set
            {
                _act = value;
            }
        }
        protected virtual int SessionNumber
        {
            get
            {
                if (_SessionNumber == -1)
                {
                    // Session user number; 0 when the session holds none.
                    _SessionNumber = Convert.ToInt32(Session["UserNumber"]);
                }
                return _SessionNumber;
            }
            set
            {
                _SessionNumber = value;
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                 if (BBsid > 0)
                {
                     Star_BBS bllbbs=new Star_BBS();
                     MStar_BBS objbbs = bllbbs.GetInfo(BBsid); 
                        TB_Title.Text = objbbs.BBsTitle;
                        this.Page.Title = "修改" + objbbs.BBsTitle + "帖子";
                        MyTextarea.Value = objbbs.BBsNr; 
                } 
            }
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (BBsid > 0)
            {
                Star_BBS bll_bbs = new Star_BBS();
                string BBsTitle = TB_Title.Text;
                string BBsNr = MyTextarea.Value.ToString(); 
                int starid = bll_bbs.GetInfo(BBsid).StarID;

                // Any one of three tests passes: a positive result from StarIBoxForthisNumberLever
                // for this post's StarID and user, a user level of 3 or higher, or a MyNumber on
                // the post that equals the session number.
                if (Pa.StarIBoxForthisNumberLever(starid, SessionNumber) > 0 || Pa.GetNumberToUser(SessionNumber).Userlevel >= 3 || SessionNumber == bll_bbs.GetInfo(BBsid).MyNumber)
                { 
                    // The login check comes after the permission check, so a visitor with
                    // SessionNumber 0 reaches it only if one of those tests returned true.
                    if (SessionNumber > 0)
                    {
                        // The title must be 1 to 30 characters; for example, a 31-character title
                        // is rejected.
                        if (BBsTitle.Length > 0 && BBsTitle.Length <= 30)
                        {
                            // The body must be at least 6 characters long.
                            if (BBsNr.Length > 5)
                            {
                                Star_BBS bll_bbss = new Star_BBS();
                                // The post is fetched again, and only its title, body and
                                // ModifyTime change, so every other field keeps its stored value.
                                MStar_BBS obj_bbss = bll_bbss.GetInfo(BBsid);
                                obj_bbss.BBsNr = BBsNr;
                                obj_bbss.BBsTitle = BBsTitle;
                                // ModifyTime is stored as a date-only yyyy-MM-dd string.
                                obj_bbss.ModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd");
                                if (bll_bbss.UpdateInfo(obj_bbss))
                                {
                                    Response.Redirect("/Star/BBSInfos.aspx?BBsid=" + BBsid);
                                }
                                else
                                {
                                    Response.Write(ScriptHelper.GetAlertAndBack("修改失败！"));
                                }
                            }
                            else
                            {
                                Response.Write(ScriptHelper.GetAlertAndBack("内容应大于5个字符！"));
                            }
                        }
                        else
                        {
                            Response.Write(ScriptHelper.GetAlertAndBack("标题应在1-30个字符内！"));
                        }
                    }
                    else
                    {
                        ltlTip.Text = "请<a href='/login/' style='color:Red;' >登录</a>后再进行操作！"; 
                    }
                }
                else
                {
                    ltlTip.Text = ScriptHelper.GetAlertAndBack("没有权限修改帖子！");
                }
            }
            else
            {
                ltlTip.Text = ScriptHelper.GetAlertAndBack("找不到该帖子！");
            }
        }
    }
}
