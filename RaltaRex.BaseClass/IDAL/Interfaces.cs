/*
 * One DAL interface per entity, each extending IBaseDAL with its model type. Only four add
 * members: IUser, IMsg, IStar_BBS and IGame_Star. Those four are implemented in DAL/Extras.cs and
 * exposed by the BLL partial classes.
 */
using System.Data;

namespace RaltaRex.BaseClass.IDAL
{
    /// <summary>
    /// GetMaxID returns 0 on an empty table; the star-user view lists at most eight users.
    /// </summary>
    public interface IUser : IBaseDAL<Model.MUser>
    {
        int GetMaxID();
        DataView GetUserInfoAndStarInfoBBsUser();
    }

    public interface IPass_UserInfo : IBaseDAL<Model.MPass_UserInfo> { }

    public interface IMain_UserInfo : IBaseDAL<Model.MMain_UserInfo> { }

    public interface IMain_Friend : IBaseDAL<Model.MMain_Friend> { }

    /// <summary>
    /// Both members work on MsgType 2 rows grouped or matched by MsgText.
    /// </summary>
    public interface IMsg : IBaseDAL<Model.MMsg>
    {
        DataView GetMsgListForType2();
        int DelMsglist(string text);
    }

    public interface ILog : IBaseDAL<Model.MLog> { }

    public interface IEven : IBaseDAL<Model.MEven> { }

    public interface IAttention : IBaseDAL<Model.MAttention> { }

    public interface INews : IBaseDAL<Model.MNews> { }

    public interface IColume : IBaseDAL<Model.MColume> { }

    public interface IStar_Main : IBaseDAL<Model.MStar_Main> { }

    /// <summary>
    /// DelBBS takes the table name and the where text as plain strings.
    /// </summary>
    public interface IStar_BBS : IBaseDAL<Model.MStar_BBS>
    {
        bool DelBBS(string table, string where);
    }

    public interface IStar_Box : IBaseDAL<Model.MStar_Box> { }

    public interface IGameInfo : IBaseDAL<Model.MGameInfo> { }

    /// <summary>
    /// GetAllPf returns the summed GameScore for one GameId.
    /// </summary>
    public interface IGame_Star : IBaseDAL<Model.MGame_Star>
    {
        int GetAllPf(int gameId);
    }

    public interface IBBSAll : IBaseDAL<Model.MBBSAll> { }

    public interface ICDK : IBaseDAL<Model.MCDK> { }

    public interface IQCCard : IBaseDAL<Model.MQCCard> { }

    public interface Iplayer : IBaseDAL<Model.Mplayer> { }
}
