/*
 * Tests the game pages on `GameInfo` rows stored directly by `NewGame`. Ratings and comments are
 * posted as forms to two ajax handlers, whose short text replies are compared, and the results are
 * then read from the play page, the comment list and the database. The upload test walks the
 * developer pages in order: the start page, the details form with a screenshot, and the game file
 * page. Each step is reached through the redirect from the step before. The last test checks that
 * a user who is not an administrator, and a visitor, are refused.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    /// <summary>Games: the play page with rating and comments, the comment list, and the developer area's upload.</summary>
    public class GameTests
    {
        /// <summary>
        /// Inserts a game of fixed type, text and address `/UploadGame/g.xap` at 640 by 480, owned
        /// by the given developer number. It returns the new ID from `last_insert_id()` in the same
        /// batch.
        /// </summary>
        static int NewGame(string name, int developer)
        {
            return Convert.ToInt32(Site.Scalar("insert into GameInfo (GameName, GameType, GameAbout, GameAddress, GameWidth, GameHight, UserNumber) values (@p0, '休闲', '好玩', '/UploadGame/g.xap', 640, 480, @p1); select last_insert_id();", name, developer));
        }

        /// <summary>
        /// Posts the score, a user number and the game id, and returns the handler's reply; the
        /// tests see "acc", "have" and "nologin".
        /// </summary>
        static string Rate(Site site, int user, int game, int score)
        {
            return site.Post("/AjaxValidate/AjaxPingfen.ashx", new Dictionary<string, string> { ["Pinfeng"] = score.ToString(), ["usernumber"] = user.ToString(), ["gameid"] = game.ToString() });
        }

        static string Comment(Site site, int user, int game, string text)
        {
            // The comment is sent with type "1", the same type the comment list is opened with.
            return site.Post("/AjaxValidate/AjaxPinglun.ashx", new Dictionary<string, string> { ["Text"] = text, ["usernumber"] = user.ToString(), ["gameid"] = game.ToString(), ["type"] = "1" });
        }

        [Fact]
        public void PlayPageShowsTheGameItsRatingAndComments()
        {
            var dev = new Site();
            int developer = dev.NewUser(Site.NewName("dev"));
            // Gives the developer a display name built from the number, so the play page's
            // developer span can be matched exactly.
            Site.Scalar("update Pass_UserInfo set Pass_Name=@p0 where Pass_Number=@p1", "开发者" + developer, developer);
            var player = new Site();
            int me = player.NewUser(Site.NewName("pl"));
            int game = NewGame("游戏" + Guid.NewGuid().ToString("N").Substring(0, 4), developer);

            // the rating is the logged-in user's, whatever number the form carries
            Assert.Equal("acc", Rate(player, developer, game, 4));
            // The stored rating belongs to `me` even though the form carried the developer's
            // number.
            Assert.Equal(me, Site.Scalar("select UserNumber from Game_Star where GameId=@p0", game));
            // A second rating by the same user gets "have", whatever the score.
            Assert.Equal("have", Rate(player, me, game, 1));
            // The developer's own rating of 2 is accepted; with the player's 4, the play page
            // shows the average 3.
            Assert.Equal("acc", Rate(dev, developer, game, 2));
            // A session with no login gets "nologin".
            Assert.Equal("nologin", Rate(new Site(), me, game, 5));
            Assert.Equal("acc", Comment(player, me, game, "这个游戏真好玩"));

            player.Get("/Game/Play.aspx?id=" + game);
            // The Silverlight object takes its address and size from the stored row.
            Assert.Contains("data=\"/UploadGame/g.xap\" type=\"application/x-silverlight-2\" width=\"640\" height=\"480\"", player.Html);
            Assert.Contains("<span id=\"depName\">开发者" + developer + "</span>", player.Html);
            Assert.Contains("<span id=\"gamePF\">3</span>", player.Html);
            Assert.Contains("这个游戏真好玩", player.Html);
            // Six more comments make seven, enough to push the first one off the first page.
            for (int i = 2; i <= 7; i++) Comment(player, me, game, "第" + i + "条评论内容");
            player.Get("/Game/Play.aspx?id=" + game);
            Assert.DoesNotContain("这个游戏真好玩", player.Html);
            // The callback for page 2 returns the comment part only: it holds the first comment
            // and marks 2 as current, but has no game heading.
            player.Callback("/Game/Play.aspx?id=" + game, 2);
            Assert.Contains("这个游戏真好玩", player.Html);
            Assert.Contains("<span class='current'>2</span>", player.Html);
            Assert.DoesNotContain("gameName", player.Html);

            player.Get("/Game/Play.aspx?id=999999");
            // An unknown id is sent to the error page with `Errid=1`.
            Assert.Equal("/Err/ErrMsg.aspx?Errid=1", player.Location);
        }

        [Fact]
        public void CommentListFollowsTheAskedOrder()
        {
            var site = new Site();
            int me = site.NewUser(Site.NewName("ord"));
            int game = NewGame("排序" + Guid.NewGuid().ToString("N").Substring(0, 4), me);
            Assert.Equal("acc", Comment(site, me, game, "第一条评论内容"));
            Assert.Equal("acc", Comment(site, me, game, "第二条评论内容"));
            // `Obd=asc` lists the older comment first and `Obd=desc` the newer.
            site.Get("/PublicControl/BBsList.aspx?Gameid=" + game + "&type=1&Obd=asc");
            Assert.True(site.Html.IndexOf("第一条") < site.Html.IndexOf("第二条"));
            site.Get("/PublicControl/BBsList.aspx?Gameid=" + game + "&type=1&Obd=desc");
            Assert.True(site.Html.IndexOf("第一条") > site.Html.IndexOf("第二条"));
        }

        [Fact]
        public void AdministratorUploadsAGameThatThenOpensOnPlay()
        {
            var site = new Site();
            int me = site.NewUser(Site.NewName("up"));
            // Level 3 is set before the developer start page is opened.
            Site.Scalar("update `User` set Userlevel=3 where Number=@p0", me);
            site.Get("/Dev/Default1.aspx");
            site.PostBack("/Dev/Default1.aspx", new(), "ImageButton1");
            Assert.Equal("/Dev/UpGame.aspx", site.Location);

            site.Get("/Dev/UpGame.aspx");
            // The name ends with one of the 100 characters from 甲 onward, repeated twice.
            string name = "新游戏" + new string((char)('甲' + new Random().Next(100)), 2);
            site.PostBack("/Dev/UpGame.aspx", new() { ["Tb_GameName"] = name, ["Tb_Width"] = "500", ["Tb_Hight"] = "400", ["DDl_leixing"] = "益智", ["ddl_banben"] = "2.0", ["Tb_Ms"] = "介绍" },
                "ImageButton1", upload: ("FileUpload_Pic", "shot.png", Site.Png));
            Assert.Equal("/Dev/AccUpGame.aspx", site.Location);

            site.Get("/Dev/AccUpGame.aspx");
            site.PostBack("/Dev/AccUpGame.aspx", new(), "ImageButton1");
            // Continuing before a game file is uploaded brings the upload prompt.
            Assert.Contains("请先上传您的游戏", site.Html);
            // A four-byte file named `game.xap` is uploaded through the separate upload button.
            site.PostBack("/Dev/AccUpGame.aspx", new(), button: "bt_upGame", upload: ("FileUpload_Game", "game.xap", new byte[] { 80, 75, 3, 4 }));
            Assert.Contains("游戏上传成功！", site.Html);
            // `max(ID)` takes the newest row with this owner and name.
            int game = Convert.ToInt32(Site.Scalar("select max(ID) from GameInfo where UserNumber=@p0 and GameName=@p1", me, name));
            Assert.Equal("益智", Site.Scalar("select GameType from GameInfo where ID=@p0", game));
            // The screenshot is stored as a numbered PNG thumbnail path.
            Assert.Matches("^/UploadGameImg/Tumh/th_\\d+\\.png$", (string)Site.Scalar("select GamePic from GameInfo where ID=@p0", game));
            site.PostBack("/Dev/AccUpGame.aspx", new(), "ImageButton1");
            Assert.Equal("/Login/", site.Location);

            site.Get("/Game/Play.aspx?id=" + game);
            Assert.Contains("<h1 id=\"gameName\">" + name + "</h1>", site.Html);
            Assert.Contains("width=\"500\" height=\"400\"", site.Html);
            // The stored game address is a numbered `.xap` file under `/UploadGame/`, read from
            // the play page.
            var file = System.Text.RegularExpressions.Regex.Match(site.Html, "data=\"(/UploadGame/\\d+\\.xap)\"").Groups[1].Value;
            site.Get(file);
            // The served file starts with `PK`, as the uploaded bytes do.
            Assert.StartsWith("PK", site.Html);
        }

        [Fact]
        public void NonAdministratorsAndVisitorsAreRefused()
        {
            var site = new Site();
            int me = site.NewUser(Site.NewName("na"));
            site.Get("/Dev/Default1.aspx");
            site.PostBack("/Dev/Default1.aspx", new(), "ImageButton1");
            // A user below admin level is refused on the start page and again on the details form.
            Assert.Contains("非管理员,您不能进行游戏上传和添加！", site.Html);
            site.Get("/Dev/UpGame.aspx");
            site.PostBack("/Dev/UpGame.aspx", new() { ["Tb_GameName"] = "游戏", ["Tb_Width"] = "500", ["Tb_Hight"] = "400", ["Tb_Ms"] = "介绍" }, "ImageButton1");
            Assert.Contains("非管理员,您不能进行游戏上传和添加！", site.Html);
            // With no login the rating handler replies "nologin" even for user 0.
            Assert.Equal("nologin", Rate(new Site(), 0, 1, 5));
        }
    }
}
