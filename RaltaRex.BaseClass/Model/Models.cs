/*
 * Entity classes, one per table, whose property names must match column names exactly. BaseDAL
 * derives the table name from the class name minus its leading M, ToList fills properties by
 * column name, and inserts and updates use the names of set properties as column names. Every
 * property goes through ModelBase's Get and Set, so assigning one marks that column to be written.
 */
using System;

namespace RaltaRex.BaseClass.Model
{
    /// <summary>
    /// Maps to `User`; BLL lookups use Number or UserName rather than ID.
    /// </summary>
    [Serializable]
    public class MUser : ModelBase
    {
        /// <summary>
        /// Number is the lookup column for GetInfoByPK and is joined against Pass_Number and
        /// MyNumber in the star-user query.
        /// </summary>
        public int Number { get => Get<int>(); set => Set(value); }
        /// <summary>
        /// Lookup column for GetInfoByUserName, which returns the first matching row.
        /// </summary>
        public string UserName { get => Get<string>(); set => Set(value); }
        public string Pwd { get => Get<string>(); set => Set(value); }
        public string UserEmail { get => Get<string>(); set => Set(value); }
        public string RealName { get => Get<string>(); set => Set(value); }
        public string UserId { get => Get<string>(); set => Set(value); }
        public int Userlevel { get => Get<int>(); set => Set(value); }
        public int SecondPwd { get => Get<int>(); set => Set(value); }
        /// <summary>
        /// Declared as a string, so a DateTime column read into it arrives as text from
        /// DateTime.ToString().
        /// </summary>
        public string ModifyTime { get => Get<string>(); set => Set(value); }
        public string Token { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Pass_UserInfo`. Its rows are fetched by Pass_Number, which the star-user query
    /// joins to User.Number.
    /// </summary>
    [Serializable]
    public class MPass_UserInfo : ModelBase
    {
        public int Pass_Number { get => Get<int>(); set => Set(value); }
        /// <summary>
        /// Pass_Name and Head_Img come back as DBNull in the star-user view when a user has no row
        /// here.
        /// </summary>
        public string Pass_Name { get => Get<string>(); set => Set(value); }
        public string QQ { get => Get<string>(); set => Set(value); }
        public string Sex { get => Get<string>(); set => Set(value); }
        public string Head_Img { get => Get<string>(); set => Set(value); }
        public string ModifyTime { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Main_UserInfo`; GetInfoByPK looks rows up by UserNumber.
    /// </summary>
    [Serializable]
    public class MMain_UserInfo : ModelBase
    {
        public int UserNumber { get => Get<int>(); set => Set(value); }
        public int B_Medal { get => Get<int>(); set => Set(value); }
        public int B_Heart { get => Get<int>(); set => Set(value); }
        public int B_Gem { get => Get<int>(); set => Set(value); }
        public int B_Fans { get => Get<int>(); set => Set(value); }
        public string ShuoShuo { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Main_Friend`. All three properties are plain ints written only when assigned.
    /// </summary>
    [Serializable]
    public class MMain_Friend : ModelBase
    {
        public int My_Number { get => Get<int>(); set => Set(value); }
        public int Friend_Number { get => Get<int>(); set => Set(value); }
        public int Friend_Type { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Msg`. Rows with MsgType 2 are grouped by MsgText and deleted by MsgText in the Msg
    /// DAL.
    /// </summary>
    [Serializable]
    public class MMsg : ModelBase
    {
        public int MyNumber { get => Get<int>(); set => Set(value); }
        public int TooNumber { get => Get<int>(); set => Set(value); }
        public int MsgType { get => Get<int>(); set => Set(value); }
        /// <summary>
        /// Used as the grouping and delete key for type-2 messages, so the match is on exact text.
        /// </summary>
        public string MsgText { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Log`; ModifyTime is read as text like the other ModifyTime properties.
    /// </summary>
    [Serializable]
    public class MLog : ModelBase
    {
        public int MyNumber { get => Get<int>(); set => Set(value); }
        public string Title { get => Get<string>(); set => Set(value); }
        public string LogText { get => Get<string>(); set => Set(value); }
        public int Click { get => Get<int>(); set => Set(value); }
        public string ModifyTime { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Even`, spelled as the class name minus its M.
    /// </summary>
    [Serializable]
    public class MEven : ModelBase
    {
        public int MyNumber { get => Get<int>(); set => Set(value); }
        public int EveType { get => Get<int>(); set => Set(value); }
        public string Events { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Attention`; a pair of ints with no extra queries.
    /// </summary>
    [Serializable]
    public class MAttention : ModelBase
    {
        public int MyNumber { get => Get<int>(); set => Set(value); }
        public int TooNumber { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `News`. CreateTime can be read but is never inserted or updated, because SetColumns
    /// skips it.
    /// </summary>
    [Serializable]
    public class MNews : ModelBase
    {
        public string NewsTitle { get => Get<string>(); set => Set(value); }
        public string NewsColumn { get => Get<string>(); set => Set(value); }
        public string NewsNr { get => Get<string>(); set => Set(value); }
        public string NewsImage { get => Get<string>(); set => Set(value); }
        public int Recommend { get => Get<int>(); set => Set(value); }
        public int Hot { get => Get<int>(); set => Set(value); }
        public int DJ { get => Get<int>(); set => Set(value); }
        public string ModifyTime { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// Being a DateTime property, it is converted with Convert.ChangeType and not turned into
        /// text; an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime CreateTime { get => Get<DateTime>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Colume`, spelled as the class name minus its M.
    /// </summary>
    [Serializable]
    public class MColume : ModelBase
    {
        public int ColumeId { get => Get<int>(); set => Set(value); }
        public string ColumeName { get => Get<string>(); set => Set(value); }
        public string ColumeAbout { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Star_Main`. Its counters are written only when the caller assigns them.
    /// </summary>
    [Serializable]
    public class MStar_Main : ModelBase
    {
        public string StarTitle { get => Get<string>(); set => Set(value); }
        public string StarImg { get => Get<string>(); set => Set(value); }
        public string Dis { get => Get<string>(); set => Set(value); }
        public int MyNumber { get => Get<int>(); set => Set(value); }
        public int Starcolumn { get => Get<int>(); set => Set(value); }
        public int Starorder { get => Get<int>(); set => Set(value); }
        public int Recommend { get => Get<int>(); set => Set(value); }
        public int Ifbbsshow { get => Get<int>(); set => Set(value); }
        public int BBsNum { get => Get<int>(); set => Set(value); }
        public int MemberNum { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Star_BBS`. The star-user query counts these rows per MyNumber.
    /// </summary>
    [Serializable]
    public class MStar_BBS : ModelBase
    {
        public int StarID { get => Get<int>(); set => Set(value); }
        public int StarRpt { get => Get<int>(); set => Set(value); }
        /// <summary>
        /// Joined to User.Number when counting posts for the star-user view.
        /// </summary>
        public int MyNumber { get => Get<int>(); set => Set(value); }
        public string BBsTitle { get => Get<string>(); set => Set(value); }
        public string BBsNr { get => Get<string>(); set => Set(value); }
        public int Recommend { get => Get<int>(); set => Set(value); }
        public int Hot { get => Get<int>(); set => Set(value); }
        public int CountDJ { get => Get<int>(); set => Set(value); }
        public string ModifyTime { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Star_Box`.
    /// </summary>
    [Serializable]
    public class MStar_Box : ModelBase
    {
        public int StarID { get => Get<int>(); set => Set(value); }
        public int MyNumber { get => Get<int>(); set => Set(value); }
        public int MemberType { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `GameInfo`. As in MNews, CreateTime is skipped on insert and update.
    /// </summary>
    [Serializable]
    public class MGameInfo : ModelBase
    {
        public string GameName { get => Get<string>(); set => Set(value); }
        public string GameType { get => Get<string>(); set => Set(value); }
        public string GameAbout { get => Get<string>(); set => Set(value); }
        public string GameVersion { get => Get<string>(); set => Set(value); }
        public string GamePic { get => Get<string>(); set => Set(value); }
        public string GameAddress { get => Get<string>(); set => Set(value); }
        public int GameHight { get => Get<int>(); set => Set(value); }
        public int GameWidth { get => Get<int>(); set => Set(value); }
        public int UserNumber { get => Get<int>(); set => Set(value); }
        public DateTime CreateTime { get => Get<DateTime>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `Game_Star`; GetAllPf sums GameScore over the rows with one GameId.
    /// </summary>
    [Serializable]
    public class MGame_Star : ModelBase
    {
        public int GameId { get => Get<int>(); set => Set(value); }
        public int UserNumber { get => Get<int>(); set => Set(value); }
        public int GameScore { get => Get<int>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `BBSAll`.
    /// </summary>
    [Serializable]
    public class MBBSAll : ModelBase
    {
        public int BBS_ID { get => Get<int>(); set => Set(value); }
        public int BBS_Type { get => Get<int>(); set => Set(value); }
        public int MyNumber { get => Get<int>(); set => Set(value); }
        public string BBS_Text { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `CDK`; GetInfoByPK looks rows up by the string CDKPWD.
    /// </summary>
    [Serializable]
    public class MCDK : ModelBase
    {
        public string CDKPWD { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// Nullable, so a DBNull column reads back as null, and assigning null stores the key and
        /// writes a database null.
        /// </summary>
        public int? UserNumber { get => Get<int?>(); set => Set(value); }
        public int used { get => Get<int>(); set => Set(value); }
        public string IP { get => Get<string>(); set => Set(value); }
        public string IE { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `QCCard`.
    /// </summary>
    [Serializable]
    public class MQCCard : ModelBase
    {
        public string CardID { get => Get<string>(); set => Set(value); }
        public string CardPWD { get => Get<string>(); set => Set(value); }
        public int CardMoney { get => Get<int>(); set => Set(value); }
        public string CardType { get => Get<string>(); set => Set(value); }
    }

    /// <summary>
    /// Maps to `player`. Its lower-case property names must match the column names exactly, because
    /// property lookup is case-sensitive.
    /// </summary>
    [Serializable]
    public class Mplayer : ModelBase
    {
        public string name { get => Get<string>(); set => Set(value); }
        public string pwd { get => Get<string>(); set => Set(value); }
        public string email { get => Get<string>(); set => Set(value); }
    }
}
