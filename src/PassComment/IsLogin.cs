/*
 * Holds login helper lookups: fetching a user or pass-info record by number, checking a name and
 * number pair against the stored token, and resolving a head-image path with a default image.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace raltarex.PassComment
{
    public class IsLogin
    {
        /// <summary>
        /// Kept as fields, so each call overwrites the value left by the previous call on the same
        /// instance.
        /// </summary>
        private RaltaRex.BaseClass.Model.MUser uinfo = null;
        private RaltaRex.BaseClass.Model.MPass_UserInfo passinfo = null;
        /// <summary>
        /// 检测是否已经登陆
        /// </summary>
        public RaltaRex.BaseClass.Model.MUser LoginInfo(int number)
        {
            // Any exception is swallowed. If the lookup throws, the empty MUser created just
            // before is returned instead of an error.
            try
            {
                uinfo = new RaltaRex.BaseClass.Model.MUser();
                RaltaRex.BaseClass.BLL.User userofobj = new RaltaRex.BaseClass.BLL.User();
                uinfo = userofobj.GetInfoByPK(number);
            }
            catch
            { }
            return uinfo;
        }

        public RaltaRex.BaseClass.Model.MPass_UserInfo LoginPassInfo(int number)
        {
            // Same pattern as LoginInfo: a throwing lookup leaves the freshly created empty
            // MPass_UserInfo as the result.
            try
            {
                passinfo = new RaltaRex.BaseClass.Model.MPass_UserInfo();
                RaltaRex.BaseClass.BLL.Pass_UserInfo passofobj = new RaltaRex.BaseClass.BLL.Pass_UserInfo();
                passinfo = passofobj.GetInfoByPK(number);
            }
            catch
            { }
            return passinfo;
        }

        /// <summary>
        /// Uses the same token formula as the pages: MD5 of a fixed prefix plus user name plus
        /// number, as 32 lowercase hex characters. Returns true only on an exact match with the
        /// stored Token. Unlike the lookups above, there is no try here, so a failing lookup
        /// reaches the caller.
        /// </summary>
        public bool IsIFLogin(string username, string number)
        {
            RaltaRex.BaseClass.BLL.User userofobj = new  RaltaRex.BaseClass.BLL.User();
            string key;
            key = "TOKEN_SALT_PLACEHOLDER" + username + number;
            key = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(key, "MD5").ToLower().Substring(0, 32);
            RaltaRex.BaseClass.Model.MUser info = userofobj.GetInfoByUserName(username);
            if (info.Token == key)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Falls back to the default head image when no pass-info record exists or its Head_Img is
        /// null.
        /// </summary>
        public string GetUserInfo_UserImg(int pass_number)
        {
            RaltaRex.BaseClass.BLL.Pass_UserInfo passuserofobj = new RaltaRex.BaseClass.BLL.Pass_UserInfo();
            RaltaRex.BaseClass.Model.MPass_UserInfo info = passuserofobj.GetInfoByPK(pass_number);
            if (info != null)
            {
                if (info.Head_Img != null)
                {
                    return info.Head_Img;
                }
                else
                    return "/PassHome/Images/UserHand.jpg";
            }
            else
                return "/PassHome/Images/UserHand.jpg";
        }
    }
}
