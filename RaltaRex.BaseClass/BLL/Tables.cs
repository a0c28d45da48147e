/*
 * Binds each entity model to its DAL interface through BaseBLL, one class per table. Each
 * parameterless constructor builds the concrete DAL class of the same name. Because that DAL opens
 * and closes its own connection on every call, these objects hold no open connection and can be
 * created freely. The classes are partial; the other half adds the table-specific methods.
 */
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.Model;

namespace RaltaRex.BaseClass.BLL
{
    public partial class User : BaseBLL<MUser, IUser>
    {
        /// <summary>
        /// DAL.User implements IUser, so GetMaxID and GetUserInfoAndStarInfoBBsUser can be called
        /// through dal without a cast.
        /// </summary>
        public User() : base(new DAL.User()) { }
    }

    public partial class Pass_UserInfo : BaseBLL<MPass_UserInfo, IPass_UserInfo>
    {
        public Pass_UserInfo() : base(new DAL.Pass_UserInfo()) { }
    }

    public partial class Main_UserInfo : BaseBLL<MMain_UserInfo, IMain_UserInfo>
    {
        public Main_UserInfo() : base(new DAL.Main_UserInfo()) { }
    }

    public partial class Main_Friend : BaseBLL<MMain_Friend, IMain_Friend>
    {
        public Main_Friend() : base(new DAL.Main_Friend()) { }
    }

    public partial class Msg : BaseBLL<MMsg, IMsg>
    {
        /// <summary>
        /// The DAL here must implement IMsg for the message-group calls in the other partial half
        /// to compile.
        /// </summary>
        public Msg() : base(new DAL.Msg()) { }
    }

    public partial class Log : BaseBLL<MLog, ILog>
    {
        public Log() : base(new DAL.Log()) { }
    }

    public partial class Even : BaseBLL<MEven, IEven>
    {
        public Even() : base(new DAL.Even()) { }
    }

    public partial class Attention : BaseBLL<MAttention, IAttention>
    {
        public Attention() : base(new DAL.Attention()) { }
    }

    public partial class News : BaseBLL<MNews, INews>
    {
        public News() : base(new DAL.News()) { }
    }

    public partial class Colume : BaseBLL<MColume, IColume>
    {
        public Colume() : base(new DAL.Colume()) { }
    }

    public partial class Star_Main : BaseBLL<MStar_Main, IStar_Main>
    {
        public Star_Main() : base(new DAL.Star_Main()) { }
    }

    public partial class Star_BBS : BaseBLL<MStar_BBS, IStar_BBS>
    {
        /// <summary>
        /// DAL.Star_BBS supplies DelBBS through IStar_BBS.
        /// </summary>
        public Star_BBS() : base(new DAL.Star_BBS()) { }
    }

    public partial class Star_Box : BaseBLL<MStar_Box, IStar_Box>
    {
        public Star_Box() : base(new DAL.Star_Box()) { }
    }

    public partial class GameInfo : BaseBLL<MGameInfo, IGameInfo>
    {
        public GameInfo() : base(new DAL.GameInfo()) { }
    }

    public partial class Game_Star : BaseBLL<MGame_Star, IGame_Star>
    {
        /// <summary>
        /// DAL.Game_Star supplies GetAllPf through IGame_Star.
        /// </summary>
        public Game_Star() : base(new DAL.Game_Star()) { }
    }

    public partial class BBSAll : BaseBLL<MBBSAll, IBBSAll>
    {
        public BBSAll() : base(new DAL.BBSAll()) { }
    }

    public partial class CDK : BaseBLL<MCDK, ICDK>
    {
        public CDK() : base(new DAL.CDK()) { }
    }

    public partial class QCCard : BaseBLL<MQCCard, IQCCard>
    {
        public QCCard() : base(new DAL.QCCard()) { }
    }

    public partial class player : BaseBLL<Mplayer, Iplayer>
    {
        /// <summary>
        /// The lower-case class maps to the Mplayer model and therefore to the `player` table.
        /// </summary>
        public player() : base(new DAL.player()) { }
    }
}
