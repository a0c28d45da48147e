/*
 * Tests the star community pages end to end. Each test puts rows straight into MySQL through
 * Site.Scalar, then acts as a browser through one or more Site sessions, and checks both the HTML
 * it gets back and the rows the site wrote. Insert and NewStar create stars and board rows without
 * going through the site. AddThread posts the same fields the board's script sends to the thread
 * handler. A new Site() has no cookies and so acts as a visitor, while a session built with
 * NewUser is registered and logged in.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>Star communities: browse, create a star, post threads and replies, edit and delete them.</summary>
    public class StarTests
    {
        static int Insert(string sql, params object[] args)
        {
            return Convert.ToInt32(Site.Scalar(sql + "; select last_insert_id();", args));
        }

        /// <summary>
        /// Makes a Star_Main row with BBsNum and MemberNum both set to 1. Column is the Starcolumn
        /// value, which the hub test sets to the ID of another Star_Main row. The refusal test
        /// passes ifbbsshow 1 together with an owner row in Star_Box.
        /// </summary>
        static int NewStar(string title, int column = 1, int ifbbsshow = 0)
        {
            return Insert("insert into Star_Main (StarTitle, Starcolumn, Ifbbsshow, BBsNum, MemberNum) values (@p0, @p1, @p2, 1, 1)", title, column, ifbbsshow);
        }

        /// <summary>Post a thread as the board's 发表 script does.</summary>
        static string AddThread(Site site, int star, int me, string title, string content)
        {
            // Both mynumber and session carry the number passed in. The board test passes a
            // different user's number to show that the thread still goes to the logged-in session.
            // Returns the handler's raw answer, which is "acc" or "err" in these tests.
            return site.Post("/AjaxValidate/AJAXAddBBsMain.ashx", new Dictionary<string, string> {
                ["content"] = content, ["starid"] = star.ToString(), ["mynumber"] = me.ToString(), ["bbstitle"] = title, ["session"] = me.ToString() });
        }

        /// <summary>
        /// The column and the star are both Star_Main rows, and the star points at the column's ID.
        /// </summary>
        [Fact]
        public void StarHubListsColumnsAndTheirStars()
        {
            // Six hex characters of a new GUID make the titles unique across runs, so the Contains
            // checks can only match these rows.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            int column = NewStar("栏目" + tag);
            int star = NewStar("星球" + tag, column);
            var site = new Site();
            site.Get("/Star/");
            // Matches the ID and the tag together: the column appears as a link ending in
            // Starid=ID, and the star appears inside a span of class star.
            Assert.Contains("Starid=" + column + "\">栏目" + tag, site.Html);
            Assert.Contains("<span class=\"star\"><a href=\"/Star/StarInfos.aspx?Starid=" + star + "\">星球" + tag, site.Html);
        }

        [Fact]
        public void BoardShowsThreadsPostsANewOneAndInsertsAPicture()
        {
            var site = new Site();
            int me = site.NewUser(Site.NewName("bbs"));
            int star = NewStar("论坛" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Insert("insert into Star_BBS (StarID, BBsTitle, MyNumber, Recommend) values (@p0, '推荐帖', @p1, 1)", star, me);
            Insert("insert into Star_BBS (StarID, BBsTitle, MyNumber, Hot) values (@p0, '热门帖', @p1, 1)", star, me);
            // the poster is the user logged in, whatever number the form carries; a visitor posts nothing
            Assert.Equal("acc", AddThread(site, star, me + 1, "新帖", "新帖的内容"));
            Assert.Equal(me, Site.Scalar("select MyNumber from Star_BBS where StarID=@p0 and BBsTitle='新帖'", star));
            // NewStar starts BBsNum at 1, so 2 means the handler added exactly one to the star's
            // thread count.
            Assert.Equal(2, Site.Scalar("select BBsNum from Star_Main where ID=@p0", star));
            Assert.Equal(2, Site.Scalar("select B_Gem from Main_UserInfo where UserNumber=@p0", me));
            Assert.Equal("err", AddThread(new Site(), star, me, "访客的帖", "访客的内容"));
            // count(*) comes back as a long, so the expected value must be 0L and not 0.
            Assert.Equal(0L, Site.Scalar("select count(*) from Star_BBS where BBsTitle='访客的帖'"));

            site.Get("/Star/StarInfos.aspx?Starid=" + star);
            Assert.Contains("<p class=\"recommend\"><a href=\"/Star/BBSInfos.aspx?BBsid=", site.Html);
            Assert.Contains("\">推荐帖</a></p>", site.Html);
            Assert.Contains("\">热门帖</a></p>", site.Html);
            Assert.Contains("\">新帖</a>", site.Html);
            Assert.Contains("/AjaxValidate/AJAXAddBBsMain.ashx", site.Html);
            // Sends a multipart postback: the text in MyTextarea, the ImageButton3 .x/.y pair and
            // the picture. The page answers with the textarea now holding an img tag in front of
            // the text, HTML-encoded, which is why it is decoded before matching.
            site.PostBack("/Star/StarInfos.aspx?Starid=" + star, new() { ["MyTextarea"] = "正文" }, "ImageButton3", upload: ("FileUploadForStarUpImg", "p.png", Site.Png));
            // The matched markup is the exact text the next thread carries, so the stored BBsNr
            // can be compared with it character for character.
            string text = Regex.Match(System.Net.WebUtility.HtmlDecode(site.Html), "<img src='/UploadNewimg/\\d+\\.png' alt=''/>正文").Value;
            Assert.NotEqual("", text);
            // after a post the board is loaded afresh by a GET of its address, not by re-sending the picture's POST
            Assert.Contains("if (r == \"acc\") location.href = location.href;", site.Html);
            Assert.Equal("acc", AddThread(site, star, me, "带图的帖", text));
            site.Get("/Star/StarInfos.aspx?Starid=" + star);
            // There must be exactly one link, so the thread was stored once even though the
            // picture's POST came just before it.
            Assert.Single(Regex.Matches(site.Html, "\">带图的帖</a>"));
            Assert.Equal(text, Site.Scalar("select BBsNr from Star_BBS where StarID=@p0 and BBsTitle='带图的帖'", star));
        }

        /// <summary>
        /// Builds a thread and a reply, plus a reply to that reply, directly in Star_BBS. A reply
        /// holds its parent's ID in both StarID and StarRpt. The test then checks the listing, a
        /// reply sent through the message handler with msgtype 2, the delete links, an edit, and
        /// repeated deletes of whole threads.
        /// </summary>
        [Fact]
        public void ThreadShowsRepliesTakesOneAndItsAuthorEditsAndDeletes()
        {
            var author = new Site();
            int me = author.NewUser(Site.NewName("th"));
            int star = NewStar("帖子星" + Guid.NewGuid().ToString("N").Substring(0, 6));
            int thread = Insert("insert into Star_BBS (StarID, BBsTitle, BBsNr, MyNumber) values (@p0, '主题', '主题内容', @p1)", star, me);
            // This reply is the parent of the next row, so deleting it has to remove two rows.
            int reply = Insert("insert into Star_BBS (StarID, StarRpt, BBsNr, MyNumber) values (@p0, @p0, '第一条回复', @p1)", thread, me);
            Insert("insert into Star_BBS (StarID, StarRpt, BBsNr, MyNumber) values (@p0, @p0, '回复的回复', @p1)", reply, me);
            Assert.Equal("acc", author.Post("/AjaxValidate/AjaxSendMsg.ashx", new Dictionary<string, string> {
                ["Text"] = "新的回复", ["myid"] = me.ToString(), ["tooid"] = thread.ToString(), ["msgtype"] = "2" }));

            author.Get("/Star/BBSInfos.aspx?BBsid=" + thread);
            Assert.Contains("主题内容", author.Html);
            Assert.Contains("第一条回复", author.Html);
            Assert.Contains("<p class=\"subreply\">", author.Html);
            Assert.Contains("回复的回复", author.Html);
            Assert.Contains("新的回复", author.Html);
            Assert.Contains("<span id=\"PanelYC\" style=\"display:none\">1</span>", author.Html);

            // deletes are the page's own links: an address without its token, or a reply of another thread, deletes nothing
            author.Get("/Star/BBSInfos.aspx?BBsid=" + thread + "&delid=" + reply + "&ACC=Dels");
            author.Get("/Star/BBSInfos.aspx?BBsid=" + thread + "&AC=Del");
            // The reply and its sub-reply both survive; they are counted by ID or by StarRpt equal
            // to the reply.
            Assert.Equal(2L, Site.Scalar("select count(*) from Star_BBS where ID=@p0 or StarRpt=@p0", reply));
            Assert.Equal(1L, Site.Scalar("select count(*) from Star_BBS where ID=@p0", thread));
            // Adds a reply whose parent, thread + 1000000, is not this thread. Its ID is then put
            // into the page's own delete link, token included, and the row must still remain.
            int elsewhere = Insert("insert into Star_BBS (StarID, StarRpt, BBsNr) values (@p0, @p0, '别处的回复')", thread + 1000000);
            author.Get("/Star/BBSInfos.aspx?BBsid=" + thread);
            // Link takes the first href containing delid=reply&, keeping whatever token the page
            // added to it.
            author.Get(author.Link("delid=" + reply + "&").Replace("delid=" + reply, "delid=" + elsewhere));
            Assert.Equal(1L, Site.Scalar("select count(*) from Star_BBS where ID=@p0", elsewhere));
            author.Get(author.Link("delid=" + reply + "&"));
            // The unchanged link removes the reply and its sub-reply together.
            Assert.Equal(0L, Site.Scalar("select count(*) from Star_BBS where ID=@p0 or StarRpt=@p0", reply));

            author.Get("/Star/ModBBSInfos.aspx?BBsid=" + thread);
            // A successful edit redirects back to the thread's own page.
            author.PostBack("/Star/ModBBSInfos.aspx?BBsid=" + thread, new() { ["TB_Title"] = "改过的主题", ["MyTextarea"] = "改过以后的内容" }, "ImageButton1");
            Assert.Equal("/Star/BBSInfos.aspx?BBsid=" + thread, author.Location);
            Assert.Equal("改过的主题", Site.Scalar("select BBsTitle from Star_BBS where ID=@p0", thread));

            // Ten rounds. Round one deletes the thread built above, and the loop's increment step
            // inserts a new thread under the same star for the next round. The insert that runs
            // after round ten is left in place.
            for (int i = 0; i < 10; i++, thread = Insert("insert into Star_BBS (StarID, BBsTitle, MyNumber) values (@p0, '又一个主题', @p1)", star, me))
            {
                author.Get("/Star/BBSInfos.aspx?BBsid=" + thread);
                string delete = author.Link("AC=Del&");
                author.Get("/favicon.ico"); // as a browser asks; after a request that ended in an error the delete's redirect at times failed on this host
                author.Get(delete);
                // A thread delete answers with a 302 to its star's page and leaves no row with
                // that ID or StarRpt.
                Assert.Equal((System.Net.HttpStatusCode.Redirect, "/Star/StarInfos.aspx?Starid=" + star), (author.Status, author.Location));
                Assert.Equal(0L, Site.Scalar("select count(*) from Star_BBS where ID=@p0 or StarRpt=@p0", thread));
            }
        }

        /// <summary>
        /// Uploading the picture and creating the star are two separate postbacks. bt_upImg stores
        /// the image and redirects back to the same page, where the next GET shows its thumbnail.
        /// ImageButton2 then creates the star and sends the user on to /Star/.
        /// </summary>
        [Fact]
        public void LoggedInUserCreatesAStarWithAPicture()
        {
            var site = new Site();
            int me = site.NewUser(Site.NewName("cs"));
            string name = "新" + Guid.NewGuid().ToString("N").Substring(0, 3);
            site.Get("/Star/AddStarHome.aspx");
            // No redirect here: a logged-in user may open the page, unlike the visitor in the
            // refusal test.
            Assert.Null(site.Location);
            site.PostBack("/Star/AddStarHome.aspx", new() { ["TB_Star_Name"] = name, ["TB_Star_About"] = "介绍" }, button: "bt_upImg", upload: ("FileUpload_Img", "s.png", Site.Png));
            Assert.Equal("/Star/AddStarHome.aspx", site.Location);
            site.Get("/Star/AddStarHome.aspx");
            Assert.Matches("src=\"/Star/StarImg/Tumh/th_\\d+\\.png\"", site.Html);
            site.PostBack("/Star/AddStarHome.aspx", new() { ["TB_Star_Name"] = name, ["TB_Star_About"] = "介绍" }, "ImageButton2");
            Assert.Equal("/Star/", site.Location);
            int star = Convert.ToInt32(Site.Scalar("select ID from Star_Main where StarTitle=@p0 and MyNumber=@p1", name, me));
            // The creator is filed in Star_Box with MemberType 2, the same type the refusal test
            // gives its owner by hand.
            Assert.Equal(2, Site.Scalar("select MemberType from Star_Box where StarID=@p0 and MyNumber=@p1", star, me));

            // one star a member
            site.Get("/Star/AddStarHome.aspx");
            site.PostBack("/Star/AddStarHome.aspx", new() { ["TB_Star_Name"] = name + "二", ["TB_Star_About"] = "介绍" }, "ImageButton2");
            Assert.Contains("已经建立过星球的会员！不能再次建立星球！", site.Html);
            Assert.Equal(1L, Site.Scalar("select count(*) from Star_Main where MyNumber=@p0", me));
        }

        /// <summary>
        /// The guest has no session. The outsider is logged in but has no Star_Box row for this
        /// star, which has Ifbbsshow 1. Neither gets the post form or can delete the thread, while
        /// the owner, with a MemberType 2 row, does get the form.
        /// </summary>
        [Fact]
        public void VisitorsAndOutsidersAreRefusedWhereTheCodeRefuses()
        {
            var guest = new Site();
            guest.Get("/Star/AddStarHome.aspx");
            Assert.Equal("/Login/", guest.Location);

            var owner = new Site();
            int ownerNumber = owner.NewUser(Site.NewName("own"));
            int star = NewStar("私密" + Guid.NewGuid().ToString("N").Substring(0, 6), ifbbsshow: 1);
            Site.Scalar("insert into Star_Box (StarID, MyNumber, MemberType) values (@p0, @p1, 2)", star, ownerNumber);
            int thread = Insert("insert into Star_BBS (StarID, BBsTitle, BBsNr, MyNumber) values (@p0, '主题', '内容', @p1)", star, ownerNumber);

            var outsider = new Site();
            outsider.NewUser(Site.NewName("out"));
            foreach (var s in new[] { guest, outsider })
            {
                s.Get("/Star/StarInfos.aspx?Starid=" + star);
                Assert.DoesNotContain("AJAXAddBBsMain", s.Html);
                s.Get("/Star/BBSInfos.aspx?BBsid=" + thread + "&AC=Del");
                // A refused delete answers without a redirect, unlike the 302 that an allowed
                // delete returns.
                Assert.Null(s.Location);
            }
            Assert.Equal(1L, Site.Scalar("select count(*) from Star_BBS where ID=@p0", thread));
            owner.Get("/Star/StarInfos.aspx?Starid=" + star);
            Assert.Contains("AJAXAddBBsMain", owner.Html);
            // An ID with no star behind it still answers 200.
            guest.Get("/Star/StarInfos.aspx?Starid=999999");
            Assert.Equal(System.Net.HttpStatusCode.OK, guest.Status);
        }
    }
}
