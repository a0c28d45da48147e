/*
 * Tests the public portal, the news, error and placeholder pages, and the game site. Each test
 * first stores `News`, `GameInfo` or `Star_BBS` rows through `Site.Scalar`, then opens the pages
 * as a visitor and matches the stored titles, links and IDs in the HTML. `News` inserts one
 * article and returns its ID, which the tests use to build the links they look for.
 */
using System;
using Xunit;

namespace Tests
{
    /// <summary>Portal home, news, error and placeholder pages, and the game site, on rows the tests store first.</summary>
    public class PortalTests
    {
        /// <summary>
        /// Stores the title, column number, recommend flag and text, with the current time as text,
        /// and returns the new ID from `last_insert_id()`.
        /// </summary>
        static int News(string title, int column, int recommend = 0, string text = "正文")
        {
            return Convert.ToInt32(Site.Scalar("insert into News (NewsTitle, NewsColumn, Recommend, NewsNr, ModifyTime) values (@p0, @p1, @p2, @p3, @p4); select last_insert_id();",
                title, column, recommend, text, DateTime.Now.ToString()));
        }

        [Fact]
        public void HomePageShowsNewsGamesAndForumTopics()
        {
            string tag = Site.NewName("home");
            var user = new Site();
            int number = user.NewUser(Site.NewName("star"));
            int recommended = 0, activity = 0, game = 0, bbs = 0;
            // Each kind is stored twice, and the variables keep the second ID; the home page must
            // show that newer row first under each heading.
            for (int i = 0; i < 2; i++)
            {
                recommended = News("推荐" + tag, 1, 1);
                activity = News("活动" + tag, 4);
                game = Convert.ToInt32(Site.Scalar("insert into GameInfo (GameName, UserNumber) values (@p0, @p1); select last_insert_id();", "游戏" + tag, number));
                bbs = Convert.ToInt32(Site.Scalar("insert into Star_BBS (BBsTitle, MyNumber, StarID) values (@p0, @p1, 1); select last_insert_id();", "帖子" + tag, number));
            }

            var site = new Site();
            site.Get("/");
            Assert.Matches("<h2>游戏资讯</h2>\\s*<p><a href=\"/Newsinfo.aspx\\?newsid=" + recommended + "\">推荐" + tag, site.Html);
            Assert.Matches("<h2>活动</h2>\\s*<p><a href=\"/Newsinfo.aspx\\?newsid=" + activity + "\">活动" + tag, site.Html);
            Assert.Matches("<h2>游戏</h2>\\s*<p><a href=\"/Game/Play.aspx\\?id=" + game + "\">游戏" + tag, site.Html);
            Assert.Matches("<h2>论坛</h2>\\s*<p><a href=\"/Star/BBSInfos.aspx\\?BBsid=" + bbs + "\">帖子" + tag, site.Html);
            // The home page links to the poster's page by account number.
            Assert.Contains("/u/?Unum=" + number + "\"", site.Html);
        }

        [Fact]
        public void NewsListShowsItsColumnAndAnUnknownColumnAlerts()
        {
            string tag = Site.NewName("list");
            // Only the column-5 article appears on list 5; the column-3 one must not.
            int inColumn = News("官方" + tag, 5);
            News("别处" + tag, 3);
            var site = new Site();
            site.Get("/NewsList.aspx?list=5");
            Assert.Contains("/Newsinfo.aspx?newsid=" + inColumn + "\">官方" + tag, site.Html);
            Assert.DoesNotContain("别处" + tag, site.Html);
            site.Get("/NewsList.aspx?list=0");
            // Column 0 has no data and gets a script alert.
            Assert.Contains("alert('数据不存在！')", site.Html);
        }

        [Fact]
        public void ArticleShowsAndCountsTheVisit()
        {
            int id = News("文章" + Site.NewName("info"), 1, text: "<b>文章正文</b>");
            var site = new Site();
            site.Get("/Newsinfo.aspx?newsid=" + id);
            // The article text is written out as HTML, so the bold tags appear unchanged.
            Assert.Contains("<b>文章正文</b>", site.Html);
            site.Get("/Newsinfo.aspx?newsid=" + id);
            // After two visits the counter is 2 while the page shows 1, so the shown count is read
            // before this visit is added.
            Assert.Equal(2, Site.Scalar("select DJ from News where ID=@p0", id));
            Assert.Contains("<span id=\"newsDJ\">1</span>", site.Html);
        }

        [Fact]
        public void ErrorAndPlaceholderPages()
        {
            var site = new Site();
            site.Get("/Err/ErrMsg.aspx?Errid=5");
            Assert.Contains("对不起,找不到这个星球！请返回首页！", site.Html);
            site.Get("/Load/");
            Assert.Contains("正在开发中", site.Html);
            site.Get("/SlGame/");
            // `/SlGame/` renders without redirecting, while `/Game/` redirects to `/Default.aspx`.
            Assert.Null(site.Location);
            site.Get("/Game/");
            Assert.Equal("/Default.aspx", site.Location);
        }

        [Fact]
        public void MakeSendsTheVisitorToLoginAndBackAfterIt()
        {
            var site = new Site();
            string name = Site.NewName("make");
            site.Register(name, "password123", name + "@example.com");
            site.Get("/Make.aspx");
            site.PostBack("/Make.aspx", new(), "ImageButton1");
            // The button sends the visitor to login, and after logging in the session returns to
            // `/Make.aspx`.
            Assert.Equal("/Login/", site.Location);
            Assert.True(site.Login(name, "password123"));
            Assert.Equal("/Make.aspx", site.Location);
        }

        [Fact]
        public void GameSitePagesShowTheirArticles()
        {
            var site = new Site();
            foreach (var page in new[] { "/bralenia/", "/bralenia/GSBJ.aspx", "/bralenia/TSWD.aspx", "/bralenia/LXWM.aspx" })
                Assert.Contains("id=\"articleTitle\"", site.Get(page));
            foreach (var title in new[] { "游戏简介", "故事背景", "特色玩点", "联系我们" })
                News(title, 6, text: title + "的内容");
            int profession = 0, product = 0;
            for (int i = 0; i < 2; i++)
            {
                // Column 9 holds professions and column 10 product news, and the lists must link
                // the newest of each.
                profession = News("职业" + Site.NewName("zy"), 9);
                product = News("动态" + Site.NewName("cp"), 10);
            }
            foreach (var (page, title) in new[] { ("/bralenia/", "游戏简介"), ("/bralenia/GSBJ.aspx", "故事背景"), ("/bralenia/TSWD.aspx", "特色玩点"), ("/bralenia/LXWM.aspx", "联系我们") })
            {
                site.Get(page);
                Assert.Contains(title + "的内容", site.Html);
            }
            site.Get("/bralenia/zyjs.aspx");
            Assert.Contains("zyList.aspx?newsid=" + profession + "\"", site.Html);
            site.Get("/bralenia/CPDT.aspx");
            Assert.Contains("zyList.aspx?newsid=" + product + "\"", site.Html);
            site.Get("/bralenia/zyList.aspx?newsid=" + product);
            // The detail page heads the article with the stored title of that ID.
            Assert.Contains("<h2 id=\"articleTitle\">" + Site.Scalar("select NewsTitle from News where ID=@p0", product), site.Html);
        }
    }
}
