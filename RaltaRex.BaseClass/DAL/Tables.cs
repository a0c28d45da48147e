/*
 * Declares one DAL class per table by pairing each model with BaseDAL and its IDAL interface; the
 * table name comes from the model name. User, Msg, Star_BBS and Game_Star are partial because
 * DAL/Extras.cs supplies the extra members their interfaces require.
 */
using System.Data;
using RaltaRex.BaseClass.IDAL;
using RaltaRex.BaseClass.Model;

namespace RaltaRex.BaseClass.DAL
{
    public partial class User : BaseDAL<MUser>, IUser { }

    public class Pass_UserInfo : BaseDAL<MPass_UserInfo>, IPass_UserInfo { }

    public class Main_UserInfo : BaseDAL<MMain_UserInfo>, IMain_UserInfo { }

    public class Main_Friend : BaseDAL<MMain_Friend>, IMain_Friend { }

    public partial class Msg : BaseDAL<MMsg>, IMsg { }

    public class Log : BaseDAL<MLog>, ILog { }

    public class Even : BaseDAL<MEven>, IEven { }

    public class Attention : BaseDAL<MAttention>, IAttention { }

    public class News : BaseDAL<MNews>, INews { }

    public class Colume : BaseDAL<MColume>, IColume { }

    public class Star_Main : BaseDAL<MStar_Main>, IStar_Main { }

    public partial class Star_BBS : BaseDAL<MStar_BBS>, IStar_BBS { }

    public class Star_Box : BaseDAL<MStar_Box>, IStar_Box { }

    public class GameInfo : BaseDAL<MGameInfo>, IGameInfo { }

    public partial class Game_Star : BaseDAL<MGame_Star>, IGame_Star { }

    public class BBSAll : BaseDAL<MBBSAll>, IBBSAll { }

    public class CDK : BaseDAL<MCDK>, ICDK { }

    public class QCCard : BaseDAL<MQCCard>, IQCCard { }

    /// <summary>
    /// Mplayer gives the table name `player`.
    /// </summary>
    public class player : BaseDAL<Mplayer>, Iplayer { }
}
