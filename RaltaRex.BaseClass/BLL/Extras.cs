/*
 * Adds table-specific lookups to the partial BLL classes by calling members of their DAL
 * interfaces through the inherited dal field. Each GetInfoByPK passes a column name to GetInfoBy,
 * which returns the first matching row or null. Msg and player add an out-parameter paging
 * overload that forwards to the DAL's ref version.
 */
using System.Data;
using RaltaRex.BaseClass.Model;

namespace RaltaRex.BaseClass.BLL
{
    public partial class User
    {
        /// <summary>
        /// Looks up by the Number column, not by ID.
        /// </summary>
        public MUser GetInfoByPK(int number) { return dal.GetInfoBy("Number", number); }
        public MUser GetInfoByUserName(string userName) { return dal.GetInfoBy("UserName", userName); }
        public int GetMaxID() { return dal.GetMaxID(); }
        public DataView GetUserInfoAndStarInfoBBsUser() { return dal.GetUserInfoAndStarInfoBBsUser(); }
    }

    public partial class Pass_UserInfo
    {
        public MPass_UserInfo GetInfoByPK(int passNumber) { return dal.GetInfoBy("Pass_Number", passNumber); }
    }

    public partial class Main_UserInfo
    {
        public MMain_UserInfo GetInfoByPK(int userNumber) { return dal.GetInfoBy("UserNumber", userNumber); }
    }

    public partial class CDK
    {
        /// <summary>
        /// The key here is the string column CDKPWD, matched exactly through a bound parameter.
        /// </summary>
        public MCDK GetInfoByPK(string cdkpwd) { return dal.GetInfoBy("CDKPWD", cdkpwd); }
    }

    public partial class Msg
    {
        public DataView GetMsgListForType2() { return dal.GetMsgListForType2(); }
        public int DelMsglist(string text) { return dal.DelMsglist(text); }
        /// <summary>
        /// `new` hides the inherited ref overload with an out overload, so callers need not set the
        /// count first. It is zeroed only because a ref argument must be assigned before the call;
        /// the DAL then replaces it with the real total.
        /// </summary>
        public new DataTable GetPagingInfo(int pageSize, int pageIndex, string fields, string where, string order, out int recordCount)
        {
            recordCount = 0;
            return dal.GetPagingInfo(pageSize, pageIndex, fields, where, order, ref recordCount);
        }
    }

    public partial class player
    {
        /// <summary>
        /// Same pattern as Msg: the out count is zeroed so it can be passed by ref, then filled by
        /// the DAL.
        /// </summary>
        public new DataTable GetPagingInfo(int pageSize, int pageIndex, string fields, string where, string order, out int recordCount)
        {
            recordCount = 0;
            return dal.GetPagingInfo(pageSize, pageIndex, fields, where, order, ref recordCount);
        }
    }

    public partial class Star_BBS
    {
        /// <summary>
        /// Forwards the table name and where text as given; the result is true when at least one
        /// row was deleted.
        /// </summary>
        public bool DelBBS(string table, string where) { return dal.DelBBS(table, where); }
    }

    public partial class Game_Star
    {
        public int GetAllPf(int gameId) { return dal.GetAllPf(gameId); }
    }
}
