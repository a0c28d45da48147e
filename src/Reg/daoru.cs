/*
 * Admin page that pages through imported player rows and turns one into a site account. Page_Load
 * redirects non-admin sessions, binds the current page on first load and runs addanddel; on
 * postbacks it routes pager changes to the two-argument BindForAllSHUJU. addanddel reads name,
 * pwd, email and delid from the query string and, when the token matches, inserts User,
 * Pass_UserInfo and Main_UserInfo rows in that order. It then deletes the player row delid and
 * rebinds.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AspNetAjaxPager;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using RaltaRex.BaseClass.PublicCommon;

namespace raltarex.Reg
{
    public class daoru : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Repeater Repeater1;
        protected HtmlGenericControl Div1;
        protected AjaxPager Pager1;
        protected Literal ltlTip;
        protected raltarex.PassComment.PublicAcc pa = new raltarex.PassComment.PublicAcc();

        protected string _email = string.Empty;//存放email的值

        /// <summary>
        /// Read from the query string while empty; null when the key is absent.
        /// </summary>
        protected virtual string Email
        {
            get
            {
                if (_email == string.Empty)
                {
                    _email = Request.QueryString["email"];
                }
                return _email;
            }
            set
            {
                this._email = value;
            }
        }

        protected int _delid = -1;
        /// <summary>
        /// Same lazy pattern as the other query values; a missing or non-numeric delid becomes 0.
        /// </summary>
        protected virtual int Delid
        {
            get
            {
                if (_delid == -1)
                {
                    int.TryParse(Request.QueryString["delid"], out _delid);
                }
                return _delid;
            }
            set
            {
                this._delid = value;
            }
        }
        protected string _name = string.Empty;
        /// <summary>
        /// Null when the "name" key is absent, which addanddel tests before importing.
        /// </summary>
        protected virtual string Name
        {
            get
            { 
                if(_name==string.Empty)
                {
                    _name = Request.QueryString["name"];
                }
                return _name;
            }
            set
            {
                this._name = value;
            }
        }
        protected string _pwd = string.Empty;
        protected virtual string PWD
        {
            get
            {
                if (_pwd == string.Empty)
                {
                    _pwd = Request.QueryString["pwd"];
                }
                return _pwd;
            }
            set
            {
                this._pwd = value;
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            //导入只给管理员
            if (Session["enter"] != "Congratulated")
            {
                Response.Redirect("/Admin/");
            }
            if (!IsPostBack)
            {
                // Bound before addanddel, which rebinds after a successful import so the deleted
                // row drops out of the list.
                BindForAllSHUJU(this.Pager1.CurrentPageIndex, this.Pager1.PageSize);

                addanddel();
            }

            else
            {
                // Hooked only on postbacks so that a page change rebinds with the pager's new
                // index and size.
                this.Pager1.OnPageIndexChanged = new AspNetAjaxPager.Delegate.PageIndexChangedDelegate(BindForAllSHUJU);
            }


        }

        protected int _recordCount = -1;
        /// <summary>
        /// Stays -1 until a bind fills it through GetPagingInfo's out parameter.
        /// </summary>
        protected virtual int recordCount
        {
            get
            {
                return _recordCount;
            }
        }


        //带查询的
        public void BindForAllSHUJU(int PageIndex, int PageSize, string field, string condetion, string orderby)
        {
            player player1 = new player();
            // GetPagingInfo takes the page size before the page index.
            DataTable dt = player1.GetPagingInfo(PageSize, PageIndex, field, condetion, orderby, out _recordCount);

            //还有下一页的设置
            Pager1.RecordCount = _recordCount;

            this.Repeater1.DataSource = dt;
            this.Repeater1.DataBind();
        }

        //无查询的
        public void BindForAllSHUJU(int PageIndex, int PageSize)
        {
            player player1 = new player();
            DataTable dt = player1.GetPagingInfo(PageSize, PageIndex, "", "", "", out _recordCount);

            //还有下一页的设置
            Pager1.RecordCount = _recordCount;

            this.Repeater1.DataSource = dt;
            this.Repeater1.DataBind();
        }
        protected void addanddel()
        {
            player pobj = new player();
            MUser uinfo;
            User uobj;
            PassComment.DigitalAccount da;
            String TokenStr;
            Pass_UserInfo passobj;
            MPass_UserInfo pinfo;
            MMain_UserInfo minfo;
            Main_UserInfo mobj;
            
            // Imports only when name and pwd are present and the query token equals pa.Token();
            // otherwise nothing happens.
            if (this.Name != null && this.PWD != null && Request.QueryString["token"] == pa.Token())
            {
                uinfo = new MUser();
                uobj = new User();
                // Apostrophes are doubled inside the SQL literal, so a'b becomes 'a''b'; an
                // existing UserName shows an "already exists" alert.
                if (uobj.GetListInfo(1, "UserName", "UserName='" + Name.Replace("'", "''") + "'", "").Rows.Count == 0)
                {
                    da = new PassComment.DigitalAccount();
                    uinfo.Number = da.CreatelastNumber();
                    uinfo.UserName = Name;
                    // Stored as received without hashing; the activation page compares Pwd with
                    // the lowercase MD5 of the typed password.
                    uinfo.Pwd = PWD;
                    uinfo.UserEmail = Email;
                    uinfo.Userlevel = 1;
                    uinfo.RealName = "";
                    uinfo.UserId = "0";
                    uinfo.SecondPwd = 0;
                    uinfo.ModifyTime = System.DateTime.Now.ToString();
                    // Built from the same prefix, UserName and Number that Med_UserInfo
                    // recomputes, so the new account passes that login check.
                    TokenStr = "TOKEN_SALT_PLACEHOLDER" + uinfo.UserName + uinfo.Number;
                    uinfo.Token = FormsAuthentication.HashPasswordForStoringInConfigFile(TokenStr, "MD5").ToLower().Substring(0, 32);
                    // Each later insert runs only if the previous one returned a positive value;
                    // earlier rows are not removed when a later step fails.
                    if (uobj.InsertInfo(uinfo) > 0)
                    {
                        passobj = new Pass_UserInfo();
                        pinfo = new MPass_UserInfo();
                        pinfo.Sex = "男";
                        pinfo.Pass_Number = uinfo.Number;
                        if (passobj.InsertInfo(pinfo) > 0)
                        {
                            minfo = new MMain_UserInfo();
                            mobj = new Main_UserInfo();
                            minfo.B_Medal = 0;
                            minfo.B_Heart = 0;
                            minfo.B_Gem = 0;
                            minfo.B_Fans = 0;
                            minfo.UserNumber = uinfo.Number;
                            // The player row is deleted only after the Main_UserInfo insert
                            // succeeds, and the list is rebound only if both succeed.
                            if (mobj.InsertInfo(minfo) > 0 && pobj.DeleteInfo(Delid))
                            {
                                BindForAllSHUJU(this.Pager1.CurrentPageIndex, this.Pager1.PageSize);
                            }
                        }
                    }
                }
                else
                {
                    ltlTip.Text = ScriptHelper.GetAlertAndBack("数据已存在！");
                }
            }
        }
    }
}
