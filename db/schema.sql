-- 数据库结构：每个 BLL 类一张表，列即实体属性，另加自增 ID 与数据库填写的 CreateTime
SET NAMES utf8mb4;

CREATE TABLE IF NOT EXISTS `User` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `Number` int NOT NULL DEFAULT 0,
  `UserName` text NULL,
  `Pwd` text NULL,
  `UserEmail` text NULL,
  `RealName` text NULL,
  `UserId` text NULL,
  `Userlevel` int NOT NULL DEFAULT 0,
  `SecondPwd` int NOT NULL DEFAULT 0,
  `ModifyTime` text NULL,
  `Token` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Pass_UserInfo` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `Pass_Number` int NOT NULL DEFAULT 0,
  `Pass_Name` text NULL,
  `QQ` text NULL,
  `Sex` text NULL,
  `Head_Img` text NULL,
  `ModifyTime` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Main_UserInfo` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `UserNumber` int NOT NULL DEFAULT 0,
  `B_Medal` int NOT NULL DEFAULT 0,
  `B_Heart` int NOT NULL DEFAULT 0,
  `B_Gem` int NOT NULL DEFAULT 0,
  `B_Fans` int NOT NULL DEFAULT 0,
  `ShuoShuo` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Main_Friend` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `My_Number` int NOT NULL DEFAULT 0,
  `Friend_Number` int NOT NULL DEFAULT 0,
  `Friend_Type` int NOT NULL DEFAULT 0,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Msg` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `MyNumber` int NOT NULL DEFAULT 0,
  `TooNumber` int NOT NULL DEFAULT 0,
  `MsgType` int NOT NULL DEFAULT 0,
  `MsgText` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Log` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `MyNumber` int NOT NULL DEFAULT 0,
  `Title` text NULL,
  `LogText` text NULL,
  `Click` int NOT NULL DEFAULT 0,
  `ModifyTime` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Even` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `MyNumber` int NOT NULL DEFAULT 0,
  `EveType` int NOT NULL DEFAULT 0,
  `Events` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Attention` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `MyNumber` int NOT NULL DEFAULT 0,
  `TooNumber` int NOT NULL DEFAULT 0,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `News` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `NewsTitle` text NULL,
  `NewsColumn` int NOT NULL DEFAULT 0,
  `NewsNr` text NULL,
  `NewsImage` text NULL,
  `Recommend` int NOT NULL DEFAULT 0,
  `Hot` int NOT NULL DEFAULT 0,
  `DJ` int NOT NULL DEFAULT 0,
  `ModifyTime` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Colume` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `ColumeId` int NOT NULL DEFAULT 0,
  `ColumeName` text NULL,
  `ColumeAbout` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Star_Main` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `StarTitle` text NULL,
  `StarImg` text NULL,
  `Dis` text NULL,
  `MyNumber` int NOT NULL DEFAULT 0,
  `Starcolumn` int NOT NULL DEFAULT 0,
  `Starorder` int NOT NULL DEFAULT 0,
  `Recommend` int NOT NULL DEFAULT 0,
  `Ifbbsshow` int NOT NULL DEFAULT 0,
  `BBsNum` int NOT NULL DEFAULT 0,
  `MemberNum` int NOT NULL DEFAULT 0,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Star_BBS` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `StarID` int NOT NULL DEFAULT 0,
  `StarRpt` int NOT NULL DEFAULT 0,
  `MyNumber` int NOT NULL DEFAULT 0,
  `BBsTitle` text NULL,
  `BBsNr` text NULL,
  `Recommend` int NOT NULL DEFAULT 0,
  `Hot` int NOT NULL DEFAULT 0,
  `CountDJ` int NOT NULL DEFAULT 0,
  `ModifyTime` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Star_Box` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `StarID` int NOT NULL DEFAULT 0,
  `MyNumber` int NOT NULL DEFAULT 0,
  `MemberType` int NOT NULL DEFAULT 0,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `GameInfo` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `GameName` text NULL,
  `GameType` text NULL,
  `GameAbout` text NULL,
  `GameVersion` text NULL,
  `GamePic` text NULL,
  `GameAddress` text NULL,
  `GameHight` int NOT NULL DEFAULT 0,
  `GameWidth` int NOT NULL DEFAULT 0,
  `UserNumber` int NOT NULL DEFAULT 0,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `Game_Star` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `GameId` int NOT NULL DEFAULT 0,
  `UserNumber` int NOT NULL DEFAULT 0,
  `GameScore` int NOT NULL DEFAULT 0,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `BBSAll` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `BBS_ID` int NOT NULL DEFAULT 0,
  `BBS_Type` int NOT NULL DEFAULT 0,
  `MyNumber` int NOT NULL DEFAULT 0,
  `BBS_Text` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `CDK` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `CDKPWD` text NULL,
  `UserNumber` int NULL,
  `used` int NOT NULL DEFAULT 0,
  `IP` text NULL,
  `IE` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `QCCard` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `CardID` bigint NOT NULL DEFAULT 0,
  `CardPWD` text NULL,
  `CardMoney` int NOT NULL DEFAULT 0,
  `CardType` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `player` (
  `ID` int NOT NULL AUTO_INCREMENT,
  `name` text NULL,
  `pwd` text NULL,
  `email` text NULL,
  `CreateTime` datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (`ID`)
) DEFAULT CHARSET=utf8mb4;

-- 游戏站的四篇固定文章（/bralenia/ 及 GSBJ、TSWD、LXWM 按标题读取），缺少时补上空文
INSERT INTO `News` (NewsTitle, NewsColumn, NewsNr)
SELECT t.NewsTitle, t.NewsColumn, '' FROM (SELECT '游戏简介' AS NewsTitle, 6 AS NewsColumn UNION ALL SELECT '故事背景', 7
  UNION ALL SELECT '特色玩点', 8 UNION ALL SELECT '联系我们', 12) t
WHERE NOT EXISTS (SELECT 1 FROM `News` n WHERE n.NewsTitle = t.NewsTitle);
