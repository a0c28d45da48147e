/*
 * Master page that replaces the top bar with a user panel for a logged-in visitor. On first load,
 * when the Login session flag is set, it counts the visitor's messages by TooNumber. It then
 * builds an MD5 token from a fixed prefix plus the session user name and number. The user panel
 * and the stored user record are shown only when that token equals the Token saved for the user.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.Model;
using raltarex.PassComment;
namespace raltarex.u
{
    public partial class UMaster : System.Web.UI.MasterPage
    {
      public int MyNumber=-1;
      /// <summary>
      /// Message count and user name are public so that content markup can read them; they stay 0
      /// and empty until bandingUserInfoTop succeeds.
      /// </summary>
      public int countMsg = 0;
      public string UserName=string.Empty;
      public MUser info = new MUser();
      protected int _id = -1;
      protected int _Mynumber = -1;

        #region 属性封装

      protected virtual int id
      {
          get
          {
              if (_id == -1)
              {
                  int.TryParse(Request.QueryString["logid"], out _id);
              }
              return _id;
          }
          set
          {
              _id = value;
          }
      }


      protected virtual int Mynumber
      {
          get
          {
              if (_Mynumber == -1)
              {
                  int.TryParse(Session["UserNumber"].ToString(), out _Mynumber); 
              }
              return _Mynumber;
          }
          set
          {
              _Mynumber = value;
          }
      }

        #endregion

      protected void Page_Load(object sender, EventArgs e)
      {

          if (!IsPostBack)
          {
              bandingUserInfoTop();
          }
      }

      /// <summary>
      /// 绑定导航条的用户信息
      /// </summary>
      public void bandingUserInfoTop()
      { 
          if (Session["Login"] == "Congratulated")
          {
              Msg msg = new Msg();
              // At most 1000 messages are fetched and counted, so the count shown never goes above
              // 1000.
              countMsg = msg.GetListInfo(1000, "TooNumber=" + Convert.ToInt32(Session["UserNumber"]), "").Count;

              string token = "TOKEN_SALT_PLACEHOLDER" + Session["UserName"].ToString() + Session["UserNumber"].ToString();
              // The lower-case hex MD5 digest is 32 characters, so Substring(0, 32) keeps all of
              // it, and the comparison below is case-sensitive against the stored Token.
              token = FormsAuthentication.HashPasswordForStoringInConfigFile(token, "MD5").ToLower().Substring(0, 32);
              User user_bll = new User(); 
              // When they differ, the panels stay as they are and info remains an empty MUser.
              if (user_bll.GetInfoByUserName(Session["UserName"].ToString()).Token == token)
              {
                  info = user_bll.GetInfoByUserName(Session["UserName"].ToString());
                  UserName = info.UserName;
                  Panel_TopNav.Visible = false;
                  Panel_UserInfo.Visible = true;
              }
          }
      }
    }
}
