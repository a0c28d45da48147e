/*
 * Display helpers built on AllUserInfos: string truncation, user lookups, relative-time text,
 * mappings from type codes to Chinese labels, star forum counters and a per-session token. Most
 * data helpers create a data-layer object on each call and turn any exception into 0 or a fallback
 * string. Token stores a random GUID in the current session the first time it is asked, and
 * StarlistZ compares it with the token in a delete link. DateDiff formats times for StarlistZ and
 * for AllUserInfos.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using RaltaRex.BaseClass.BLL;
using RaltaRex.BaseClass.PublicCommon;
using RaltaRex.BaseClass.Model;

namespace raltarex.PassComment
{
    /// <summary>
    /// 公共Acc
    /// </summary>
    public class PublicAcc : AllUserInfos
    {
        #region 字符串截取
        /// <summary>
        ///字符串截取
        /// </summary>
        /// <param name="strChar"></param>
        /// <param name="intLength"></param>
        public string cutstr(string strChar, int intLength)
        {
            // Strings longer than intLength are cut to intLength characters followed by "..."; for
            // example, cutstr("abcdef", 4) gives "abcd...". Shorter or equal strings come back
            // unchanged, and a null string throws.
            if (strChar.Length > intLength)
            {
                return strChar.Substring(0, (intLength)) + "...";
            }
            else
            {
                return strChar;
            }
        }
        #endregion
        #region  getUserInfo
        /// <summary>
        /// 注册Name查询
        /// </summary>
        /// <param name="number"></param>
        public MUser GetNumberToUser(int number)
        {
            // Returns whatever the data layer returns for the key, without handling a missing
            // user.
            User u = new User();
            return u.GetInfoByPK(number);
        }


        /// <summary>
        /// 通过Person查询添加
        /// </summary>
        /// <param name="number"></param>
        public MPass_UserInfo GetNumberToUserInfo(int number)
        {
            Pass_UserInfo u = new Pass_UserInfo();
            return u.GetInfoByPK(number);
        }

        #endregion
        #region 时间处理
        /// <summary>
        /// 时间近期变更
        /// </summary>
        /// <param name="_dateTime"></param>
        public string DateDiff(DateTime _dateTime)
        {
            string str = "";
            // The span is now minus the given time. A future time gives a negative span, which
            // falls into the first branch as a negative number of seconds.
            TimeSpan todaydiff = DateTime.Now - _dateTime;
            // Under 60 seconds shows seconds, under 60 minutes shows minutes, under 24 hours shows
            // hours, and anything longer shows the short date. For example, 3 h 20 min shows as 3
            // hours ago because the cast truncates.
            if (todaydiff.TotalSeconds < 60)
            {
                str = ((int)todaydiff.TotalSeconds).ToString() + "秒前";
            }
            else if (todaydiff.TotalMinutes < 60)
            {

                str = ((int)todaydiff.TotalMinutes).ToString() + "分钟前";
            }
            else if (todaydiff.TotalHours < 24)
            {
                str = ((int)todaydiff.TotalHours).ToString() + "小时前";
            }
            else
            {
                // ToShortDateString uses the current culture's date format.
                str = _dateTime.ToShortDateString();
            }
            return str;
        }
        #endregion
        #region 个人主页数据

        /// <summary>
        /// 游戏的总平分
        /// </summary>
        /// <param name="gameid"></param>
        public int GetGamePinfeng(int gameid)
        {
            try
            {
                int pf = -1;
                RaltaRex.BaseClass.BLL.Game_Star bllstar = new RaltaRex.BaseClass.BLL.Game_Star();
                // The total score is divided by the number of rating rows for the game, using
                // integer division, so 17 over 4 rows gives 4. When there are no rows the division
                // throws and the catch returns 0.
                pf = bllstar.GetAllPf(gameid);
                int count = bllstar.GetListInfo(10000, "GameId="+gameid,"").Count;
                int count1 = pf / count;
                return count1;
            }
            catch
            {
                return 0;
            }   

        }
        #endregion
        #region 显示消息类型
        /// <summary>
        /// 显示消息类型
        /// </summary>
        /// <param name="Typeid"></param>
        public string GetMsgType(int Typeid)
        {
            string strType = string.Empty;
            // Codes other than 1, 2 and 3 give an empty string.
            switch (Typeid)
            {
                case 1:
                    strType = "私人消息";
                    break;
                case 2:
                    strType = "系统消息";
                    break;
                case 3:
                    strType = "官方消息";
                    break;
            }
            return strType;
        }
        #endregion
        #region 显示会员类型
        /// <summary>
        /// 显示会员类型
        /// </summary>
        /// <param name="Typeid"></param>
        public string GetNumberType(int Typeid)
        {
            string strType = string.Empty;
            // Codes other than 0 through 3 give an empty string.
            switch (Typeid)
            {
                case 0:
                    strType = "普通会员";
                    break;
                case 1:
                    strType = "VIP会员";
                    break;
                case 2:
                    strType = "至尊会员";
                    break;
                case 3:
                    strType = "本站管理员";
                    break;

            }
            return strType;
        }
        #endregion
        #region 显示列表类型
        /// <summary>
        /// 显示列表类型
        /// </summary>
        /// <param name="Typeid"></param>
        public string GetListType(int Typeid)
        {
            string strType = string.Empty;
            // Code 0 maps to the not-found text, and codes outside 0 through 12 give an empty
            // string.
            switch (Typeid)
            {
                case 1:
                    strType = "新闻";
                    break;
                case 2:
                    strType = "游戏";
                    break;
                case 3:
                    strType = "资讯";
                    break;
                case 4:
                    strType = "活动";
                    break;
                case 5:
                    strType = "官方";
                    break;
                case 6:
                    strType = "游戏简介";
                    break;
                case 7:
                    strType = "故事背景";
                    break;
                case 8:
                    strType = "特色玩点";
                    break;
                case 9:
                    strType = "职业介绍";
                    break;
                case 10:
                    strType = "产品动态";
                    break;
                case 11:
                    strType = "窝窝新闻";
                    break;
                case 12:
                    strType = "联系我们";
                    break;
                case 0:
                    strType = "数据不存在！";
                    break;

            }
            return strType;
        }
        #endregion
        #region 明星论坛
        /// <summary>
        /// 得到明星并返回
        /// </summary>
        /// <param name="starid"></param>
        public string GetstarName(int starid)
        {
            try
            {
                RaltaRex.BaseClass.BLL.Star_Main mb = new RaltaRex.BaseClass.BLL.Star_Main();
                // Any failure in the lookup, including a missing star or a null title, returns the
                // fallback label.
                return mb.GetInfo(starid).StarTitle.ToString();
            }
            catch
            {
                return "总部";
            }

        }
        /// <summary>
        /// 得到 回复明星最新帖子
        /// </summary>
        /// <param name="starid"></param>
        public MStar_BBS GetStarIDReturnlastbbsinfo(int starid)
        {
            RaltaRex.BaseClass.BLL.Star_BBS sbll = new RaltaRex.BaseClass.BLL.Star_BBS();
            // Takes the single newest post for the star. When there is none it returns an empty
            // model rather than null, so callers can still read its properties.
            List<MStar_BBS> lmsbbs = sbll.GetListInfo(1, "StarID=" + starid, "CreateTime desc");
            if (lmsbbs.Count > 0)
            {
                return lmsbbs[0];
            }
            else
            {
                return new MStar_BBS();
            }
        }
        /// <summary>
        ///  返回  今日帖子
        /// </summary>
        /// <param name="starid"></param>
        public int GetStarIDReturnTodayBBs(int starid)
        {
            try
            {
                RaltaRex.BaseClass.BLL.Star_BBS sbll = new RaltaRex.BaseClass.BLL.Star_BBS();
                // Today's posts are those whose ModifyTime text starts with the current date in
                // yyyy-MM-dd form, counted up to 1000 rows.
                return sbll.GetListInfo(1000, "", "StarID=" + starid + " and ModifyTime like '" + System.DateTime.Now.ToString("yyyy-MM-dd") + "%'", "").Rows.Count;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        ///  返回  主帖总数
        /// </summary>
        /// <param name="starid"></param>
        public int GetStarIDReturnMainBBs(int starid)
        {
            try
            {
                RaltaRex.BaseClass.BLL.Star_BBS sbll = new RaltaRex.BaseClass.BLL.Star_BBS();
                // Counts rows for the star with StarRpt equal to 0, up to 1000.
                return sbll.GetListInfo(1000, "", "StarID=" + starid + " and StarRpt=0", "").Rows.Count;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 返回 所有回复总数
        /// </summary>
        /// <param name="starid"></param>
        public int GetStarIDReturnAllBBs(int starid)
        {
            try
            {
                RaltaRex.BaseClass.BLL.Star_BBS sbll = new RaltaRex.BaseClass.BLL.Star_BBS();
                // Counts all rows for the star without the StarRpt filter, up to 1000.
                return sbll.GetListInfo(1000, "", "StarID=" + starid, "").Rows.Count;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        ///  根据帖子id 返回明星id
        /// </summary>
        /// <param name="id"></param>
        public int GetStarIDReturnStarID(int id)
        {
            try
            {
                RaltaRex.BaseClass.BLL.Star_BBS bll = new RaltaRex.BaseClass.BLL.Star_BBS();
                return bll.GetInfo(id).StarID;
            }
            catch
            {
                return 0;
            }
        }
        #endregion
        /// <summary>
        /// 根据明星id及session和次数的判断
        /// </summary>
        /// <param name="starid"></param>
        /// <param name="sessionumber"></param>
        public int StarIBoxForthisNumberLever(int starid, int sessionumber)
        {
            try
            {
                RaltaRex.BaseClass.BLL.Star_Box bll = new RaltaRex.BaseClass.BLL.Star_Box();
                // Counts Star_Box rows for this star and this member number, up to 1000; any error
                // gives 0.
                return bll.GetListInfo(1000, "", "StarID=" + starid + " and MyNumber=" + sessionumber, "").Rows.Count;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 本会话的操作令牌：删除链接带上它，删除前比对，别的网页伪造不出这样的链接
        /// </summary>
        public string Token()
        {
            // The token is created once per session and then reused, so every delete link built
            // during the session carries the same value. Format N gives 32 hex digits without
            // dashes.
            if (HttpContext.Current.Session["Token"] == null)
            {
                HttpContext.Current.Session["Token"] = Guid.NewGuid().ToString("N");
            }
            return HttpContext.Current.Session["Token"].ToString();
        }
    }
}
