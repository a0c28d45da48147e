/*
 * Adds the custom queries that the User, Msg, Star_BBS and Game_Star DAL interfaces declare beyond
 * IBaseDAL, using BaseDAL's scalar, non-query and query helpers. The two DataView methods return
 * the DefaultView of a freshly loaded DataTable.
 */
using System;
using System.Data;

namespace RaltaRex.BaseClass.DAL
{
    public partial class User
    {
        public int GetMaxID()
        {
            // ifnull makes an empty table return 0 instead of a database null.
            return Convert.ToInt32(ExecuteScalar("select ifnull(max(ID),0) from `User`"));
        }

        /// <summary>
        /// 明星用户：发帖最多的用户及其通行证资料
        /// </summary>
        public DataView GetUserInfoAndStarInfoBBsUser()
        {
            // The inner join to Star_BBS drops users with no posts. The left join keeps users with
            // no Pass_UserInfo row, whose name and image come back as DBNull. Only the eight users
            // with the most posts are returned.
            return Query("select u.Number, u.UserName, p.Pass_Name, p.Head_Img, count(b.ID) as BBsCount from `User` u"
                + " left join `Pass_UserInfo` p on p.Pass_Number=u.Number join `Star_BBS` b on b.MyNumber=u.Number"
                + " group by u.Number, u.UserName, p.Pass_Name, p.Head_Img order by BBsCount desc limit 8").DefaultView;
        }
    }

    public partial class Msg
    {
        /// <summary>
        /// 系统消息，每条内容一行
        /// </summary>
        public DataView GetMsgListForType2()
        {
            // Type-2 messages are grouped by their text. UserCount is how many rows share that
            // text, and the list is ordered by the newest ID in each group.
            return Query("select MsgText, count(*) as UserCount, max(CreateTime) as CreateTime from `Msg` where MsgType=2 group by MsgText order by max(ID) desc").DefaultView;
        }

        public int DelMsglist(string text)
        {
            // Removes every type-2 row with this exact text, undoing one group from
            // GetMsgListForType2, and returns the number of rows deleted.
            return ExecuteNonQuery("delete from `Msg` where MsgType=2 and MsgText=@p0", text);
        }
    }

    public partial class Star_BBS
    {
        /// <summary>
        /// The table name and where clause are joined into the SQL as given, with no bound
        /// parameters.
        /// </summary>
        public bool DelBBS(string table, string where)
        {
            return ExecuteNonQuery("delete from `" + table + "` where " + where) > 0;
        }
    }

    public partial class Game_Star
    {
        public int GetAllPf(int gameId)
        {
            // Adds up GameScore for one game and returns 0 when the game has no rows.
            return Convert.ToInt32(ExecuteScalar("select ifnull(sum(GameScore),0) from `Game_Star` where GameId=@p0", gameId));
        }
    }
}
