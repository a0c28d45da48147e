/*
 * Member display helpers shared by pages, and the base class of PublicAcc. The parameterless
 * methods act on the user number given to the constructor, which stays 0 with the default
 * constructor; the overloads take the number directly. Names prefer the pass profile's name and
 * fall back to the account user name, and images fall back to a default picture. Exceptions turn
 * into a fixed fallback string. The forum helpers count rows that point at a post and report the
 * newest such row's author and relative time.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;

namespace raltarex.PassComment
{
    /// <summary>
    /// 首页顶部通用方法
    /// </summary>
    public class AllUserInfos
    {
        /// <summary>
        /// Set only by the constructor, and read by the no-argument name and image methods.
        /// </summary>
        int userNumber = 0;
        public AllUserInfos() { }
        public AllUserInfos(int userNumber)
        {
            this.userNumber = userNumber;
        }
        #region 获得会员基本信息

        /// <summary>
        /// 获得会员Name姓名0
        /// </summary>
        public string GetName()
        {
            try
            {
                RaltaRex.BaseClass.BLL.User mb = new RaltaRex.BaseClass.BLL.User();
                RaltaRex.BaseClass.BLL.Pass_UserInfo pu = new RaltaRex.BaseClass.BLL.Pass_UserInfo();
                // The profile is fetched twice, once for the check and once for the value. If the
                // lookup returns null, reading Pass_Name throws, and the catch returns the
                // fallback text.
                if (pu.GetInfoByPK(userNumber).Pass_Name != null)
                {
                    return pu.GetInfoByPK(userNumber).Pass_Name;
                }
                else
                {
                    // Used when the profile exists but has no name; a missing account record also
                    // ends in the catch.
                    return mb.GetInfoByPK(userNumber).UserName;
                }

            }
            catch
            {
                return "没获取到！";
            }
        }
        /// <summary>
        /// 获得会员Name姓名1
        /// </summary>
        /// <param name="number"></param>
        public string GetName(int number)
        {
            // Same lookup as GetName() but for the given number. GetStarBBsLastReplyer uses it to
            // turn a row's MyNumber into a display name.
            try
            {
                RaltaRex.BaseClass.BLL.User mb = new RaltaRex.BaseClass.BLL.User();
                RaltaRex.BaseClass.BLL.Pass_UserInfo pu = new RaltaRex.BaseClass.BLL.Pass_UserInfo();
                if (pu.GetInfoByPK(number).Pass_Name != null)
                {
                    return pu.GetInfoByPK(number).Pass_Name;
                }
                else
                {
                    return mb.GetInfoByPK(number).UserName;
                }

            }
            catch
            {
                return "没获取到！";
            }
        }
        /// <summary>
        /// 根据当前id 获得图片
        /// </summary>
        public string GetUserImgUrl()
        {
            // Default picture, returned both when the profile has no image and when the lookup
            // throws.
            string strV = "/Public/Images/noUserimg.jpg"; 
            try
            {
                RaltaRex.BaseClass.BLL.Pass_UserInfo pu = new RaltaRex.BaseClass.BLL.Pass_UserInfo();
                if (pu.GetInfoByPK(userNumber).Head_Img !=null)
                {
                    return pu.GetInfoByPK(userNumber).Head_Img;
                }
                else
                {
                    return  strV;
                }
                
            }
            catch
            {

                return strV;
            } 
        }
        /// <summary>
        /// 根据会员id 获得图片
        /// </summary>
        /// <param name="number"></param>
        public string GetUserImgUrl(int number)
        {
            string strV = "/Public/Images/noUserimg.jpg";
            try
            {
                RaltaRex.BaseClass.BLL.Pass_UserInfo pu = new RaltaRex.BaseClass.BLL.Pass_UserInfo();
                if (pu.GetInfoByPK(number).Head_Img != null)
                {
                    return pu.GetInfoByPK(number).Head_Img;
                }
                else
                {
                    return strV;
                }

            }
            catch
            {

                return strV ;
            } 
        }
        #endregion
        #region 明星论坛回复数
        /// <summary>
        /// 帖子+回复总数
        /// </summary>
        /// <param name="inId"></param>
        public string GetStarBBsReply(int inId)
        {
            Int32 totalCount = 0;
            RaltaRex.BaseClass.BLL.Star_BBS sbbll = new RaltaRex.BaseClass.BLL.Star_BBS();
            // Counts up to 1000 rows whose StarRpt equals inId, fetching the list twice. If the
            // list is null the count stays 0, and the result is returned as text, such as "0".
            if (sbbll.GetListInfo(1000, "StarRpt=" + inId, "") != null)
            {
                totalCount = sbbll.GetListInfo(1000, "StarRpt=" + inId, "").Count;
            }
            return totalCount.ToString();
        }
        /// <summary>
        /// 帖子最后回复人
        /// </summary>
        /// <param name="inId"></param>
        public string GetStarBBsLastReplyer(int inId)
        {
            RaltaRex.BaseClass.BLL.Star_BBS sbbll = new RaltaRex.BaseClass.BLL.Star_BBS();
            // The check uses the three-argument GetListInfo, which returns a list, while the row
            // comes from the four-argument overload, which returns a DataTable. Both filter on
            // StarRpt and order by CreateTime descending, so row 0 is the newest.
            if (sbbll.GetListInfo(1, "StarRpt=" + inId, " CreateTime desc").Count > 0)
            {
                DataRow dr = sbbll.GetListInfo(1, "", "StarRpt=" + inId, "CreateTime desc").Rows[0];
                // The author number stored in MyNumber is resolved to a display name through
                // GetName(int).
                return GetName(Convert.ToInt32(dr["MyNumber"]));
            }
            else
                return "暂无回复";
        }
        /// <summary>
        /// 帖子 最后回复时间
        /// </summary>
        /// <param name="inId"></param>

        public string GetStarBBsLastReplyerTime(int inId)
        {
            RaltaRex.BaseClass.BLL.Star_BBS sbbll = new RaltaRex.BaseClass.BLL.Star_BBS();
            // Created only to use its DateDiff.
            PublicAcc pa = new PublicAcc();

            // Same query pair as GetStarBBsLastReplyer, but shows the newest row's CreateTime as
            // relative time. When there are no rows it returns an empty string.
            if (sbbll.GetListInfo(1, "StarRpt=" + inId, " CreateTime desc").Count > 0)
            {
                DataRow dr = sbbll.GetListInfo(1, "", "StarRpt=" + inId, "CreateTime desc").Rows[0];
                return pa.DateDiff(Convert.ToDateTime(dr["CreateTime"]));
            }
            else
                return "";
        } 
        #endregion
    }
}
