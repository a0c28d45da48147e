/*
 * Drives the admin back office for news, columns, stars, star members, forum posts and games
 * through an admin session. For each kind, a test builds a row (through its page, or with SQL via
 * Site.Scalar or Insert) and checks the table columns directly. It also checks the public pages
 * that show the row, and deletes the row through the href its list renders. Several tests end by
 * seeding 45 rows, of which 25 match a search, so that page 2 of the search must hold 5. Uploads
 * always go through their own button before the save button.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>Admin back office, part 2: news, columns, stars, memberships, forum posts, games.</summary>
    public class AdminContentTests
    {
        /// <summary>
        /// Six hex digits of a new GUID, added to titles so that searches in one test do not find
        /// another test's rows.
        /// </summary>
        static string Tag() { return Guid.NewGuid().ToString("N").Substring(0, 6); }

        /// <summary>
        /// Appends last_insert_id() to the insert, so the one scalar that comes back is the new
        /// row's ID, converted to int for use in addresses and later queries.
        /// </summary>
        static int Insert(string sql, params object[] args)
        {
            return Convert.ToInt32(Site.Scalar(sql + "; select last_insert_id();", args));
        }

        [Fact]
        public void ArticleIsWrittenWithPicturesListedSearchedEditedAndShownOnThePortal()
        {
            var admin = new Site();
            admin.NewAdmin();
            string tag = Tag(), title = "公告" + tag;
            const string page = "/AdminInfo/NewsManager/GetAllNews.aspx";
            admin.Get(page);
            // These are the base fields the news page keeps across its postbacks: title, column 5
            // in Dd_list, 7 in Tb_DJ and the recommend box. Each step copies them with new(form)
            // and adds its own fields, because every postback resends the whole form.
            var form = new Dictionary<string, string> { ["Tb_NewsTitle"] = title, ["Dd_list"] = "5", ["Tb_DJ"] = "7", ["Cb_Recommend"] = "on" };
            // The picture checkbox is raised as its own postback first. Only the next postback
            // uploads the thumbnail through UpPicNewsButten.
            admin.PostBack(page, new(form) { ["Cb_IfPic"] = "on" }, eventTarget: "Cb_IfPic");
            admin.PostBack(page, new(form) { ["Cb_IfPic"] = "on" }, button: "UpPicNewsButten", upload: ("FileUpload_Img", "t.png", Site.Png));
            Assert.Contains("上传图片成功！", admin.Html);
            admin.PostBack(page, new(form) { ["Cb_IfPic"] = "on", ["Cb_IfNewsPic"] = "on" }, eventTarget: "Cb_IfNewsPic");
            // Button1 uploads the in-body picture. The page answers with the editor text, which
            // now holds an img tag pointing into /UploadNewimg/.
            admin.PostBack(page, new(form) { ["Cb_IfPic"] = "on", ["Cb_IfNewsPic"] = "on", ["FCKeditorForNews"] = "<p>正文内容</p>" }, button: "Button1", upload: ("FileUpload_NewsImg", "b.png", Site.Png));
            // The editor renders its value HTML-encoded inside a textarea. The match therefore
            // stops at the first real <, the closing tag, and HtmlDecode turns the text back into
            // the markup to post.
            var body = System.Net.WebUtility.HtmlDecode(Regex.Match(admin.Html, "<textarea name=\"FCKeditorForNews\"[^>]*>([^<]*)</textarea>").Groups[1].Value);
            Assert.Matches("<img[^>]*/UploadNewimg/\\d+\\.png", body);
            admin.PostBack(page, new(form) { ["Cb_IfPic"] = "on", ["Cb_IfNewsPic"] = "on", ["FCKeditorForNews"] = body }, button: "btnSubmit");
            Assert.Equal("/AdminInfo/NewsManager/AllNews.aspx", admin.Location);

            int id = Convert.ToInt32(Site.Scalar("select ID from News where NewsTitle=@p0", title));
            // NewsImage holds the thumbnail path, th_ plus a number under Tumh, not the uploaded
            // file's own path. Dd_list 5 and the recommend box are stored as NewsColumn 5 and
            // Recommend 1.
            Assert.Matches("^/UploadNewimg/Tumh/th_\\d+\\.png$", (string)Site.Scalar("select NewsImage from News where ID=@p0", id));
            Assert.Equal(5, Site.Scalar("select NewsColumn from News where ID=@p0", id));
            Assert.Equal(1, Site.Scalar("select Recommend from News where ID=@p0", id));
            var visitor = new Site();
            visitor.Get("/Newsinfo.aspx?newsid=" + id);
            Assert.Contains("正文内容", visitor.Html);
            // The public article page shows both the body text and the uploaded in-body picture.
            // The home page links the title by newsid.
            Assert.Matches("<img[^>]*/UploadNewimg/\\d+\\.png", visitor.Html);
            visitor.Get("/");
            Assert.Contains("newsid=" + id + "\">" + title, visitor.Html);

            admin.Get("/AdminInfo/NewsManager/AllNews.aspx");
            admin.PostBack("/AdminInfo/NewsManager/AllNews.aspx", new() { ["Tb_SelectText"] = title }, "ImageButton1");
            // The search returns exactly one row, because the title carries a unique tag.
            Assert.Single(Regex.Matches(admin.Html, "class=\"row\""));
            admin.Get(page + "?newsid=" + id);
            Assert.Contains("value=\"" + title + "\"", admin.Html);
            // The edit resends title, column, Tb_DJ and body without the picture boxes; only the
            // new title is checked.
            admin.PostBack(page + "?newsid=" + id, new() { ["Tb_NewsTitle"] = title + "改", ["Dd_list"] = "5", ["Tb_DJ"] = "7", ["FCKeditorForNews"] = body }, button: "btnSubmit");
            Assert.Equal(title + "改", Site.Scalar("select NewsTitle from News where ID=@p0", id));
            // an update that finds no article shows its failure at once and goes back to the list after it
            admin.Get(page + "?newsid=999999");
            var watch = System.Diagnostics.Stopwatch.StartNew();
            admin.PostBack(page + "?newsid=999999", new() { ["Tb_NewsTitle"] = title, ["Dd_list"] = "5", ["Tb_DJ"] = "", ["FCKeditorForNews"] = body }, button: "btnSubmit");
            // The four-second bound and the null Location mean the failure message arrives in this
            // same response, with no redirect header.
            Assert.True(watch.ElapsedMilliseconds < 4000);
            Assert.Null(admin.Location);
            Assert.Contains("发布文章失败！", admin.Html);

            admin.Get("/AdminInfo/NewsManager/AllNews.aspx");
            // The delete is the href the list renders for this article; following it removes the
            // row.
            admin.Get(admin.Link("/AllNews.aspx?newsid=" + id + "&"));
            Assert.Equal(0L, Site.Scalar("select count(*) from News where ID=@p0", id));

            // 20 articles a page; 25 found by a search, of which page 2 holds 5
            Site.Scalar("insert into News (NewsTitle, NewsColumn) select concat(if(seq <= 25, @p0, '别的'), seq), 1 from seq_1_to_45", "搜" + tag);
            admin.Get("/AdminInfo/NewsManager/AllNews.aspx");
            // Unsearched, the first page holds exactly 20 rows; the 45 rows just added make sure
            // at least that many exist.
            Assert.Equal(20, Regex.Matches(admin.Html, "class=\"row\"").Count);
            // The search matches 25 rows, so page 2 holds 25 - 20 = 5.
            Assert.Equal(5, admin.RowsOnPage2AfterSearch("/AdminInfo/NewsManager/AllNews.aspx", "搜" + tag));
        }

        [Fact]
        public void GameSiteNewsAreListedApartAndWrittenWithTheirEditor()
        {
            var admin = new Site();
            admin.NewAdmin();
            string title = "窝窝" + Tag();
            admin.Get("/AdminInfo/NewsManager/GetwowoNews.aspx");
            admin.PostBack("/AdminInfo/NewsManager/GetwowoNews.aspx", new() { ["Tb_NewsTitle"] = title, ["Dd_list"] = "10", ["Tb_DJ"] = "", ["FCKeditorForNews"] = "<p>游戏新闻内容</p>" }, button: "btnSubmit");
            Assert.Equal("/AdminInfo/NewsManager/AllNews.aspx", admin.Location);
            // Tb_DJ left empty is stored as 0 in DJ.
            Assert.Equal(0, Site.Scalar("select DJ from News where NewsTitle=@p0", title));
            // This portal article in column 1 has a title containing the game-site title. The list
            // below and its search must leave it out by column, since its text matches.
            Insert("insert into News (NewsTitle, NewsColumn) values (@p0, 1)", "门户" + title);
            admin.Get("/AdminInfo/NewsManager/braleniaNews.aspx");
            Assert.Contains("<td>" + title + "</td>", admin.Html);
            Assert.DoesNotContain("门户" + title, admin.Html);
            admin.PostBack("/AdminInfo/NewsManager/braleniaNews.aspx", new() { ["Tb_SelectText"] = title }, "ImageButton1");
            Assert.Contains("<td>" + title + "</td>", admin.Html);
            Assert.DoesNotContain("门户" + title, admin.Html);

            // 25 game-site articles found by a search, among portal articles that match too: page 2 holds 5
            Site.Scalar("insert into News (NewsTitle, NewsColumn) select concat(@p0, seq), if(seq <= 25, 11, 1) from seq_1_to_45", "搜" + title);
            Assert.Equal(5, admin.RowsOnPage2AfterSearch("/AdminInfo/NewsManager/braleniaNews.aspx", "搜" + title));
        }

        [Fact]
        public void ColumnsAreAddedEditedAndShownAsATree()
        {
            var admin = new Site();
            admin.NewAdmin();
            string name = "栏目" + Tag();
            admin.Get("/AdminInfo/NewsManager/ColumeManage.aspx");
            // ddl_ColumeListName 0 makes a top-level column. Its child is then written straight
            // into the table, with ColumeId holding the parent's ID.
            admin.PostBack("/AdminInfo/NewsManager/ColumeManage.aspx", new() { ["Tb_ColumeName"] = name, ["Tb_ColumeAbout"] = "顶级", ["ddl_ColumeListName"] = "0" }, button: "btnSubmit");
            int top = Convert.ToInt32(Site.Scalar("select ID from Colume where ColumeName=@p0", name));
            Site.Scalar("insert into Colume (ColumeName, ColumeId) values (@p0, @p1)", "子" + name, top);
            admin.Get("/AdminInfo/NewsManager/ColumeManage.aspx");
            // The tree shows the parent's link by _InColumeId, followed by a nested ul whose
            // subcolume item holds the child.
            Assert.Matches("_InColumeId=" + top + "\">" + name + "</a>[^<]*<ul>\\s*<li class=\"subcolume\"><a href=\"[^\"]*\">子" + name, admin.Html);
            admin.Get("/AdminInfo/NewsManager/ColumeManage.aspx?_InColumeId=" + top);
            admin.PostBack("/AdminInfo/NewsManager/ColumeManage.aspx?_InColumeId=" + top, new() { ["Tb_ColumeName"] = name + "改", ["Tb_ColumeAbout"] = "改", ["ddl_ColumeListName"] = "0" }, button: "btnSubmit");
            Assert.Equal(name + "改", Site.Scalar("select ColumeName from Colume where ID=@p0", top));
        }

        [Fact]
        public void StarsAreAddedEditedOrderedGivenMembersListedAndDeleted()
        {
            var admin = new Site();
            admin.NewAdmin();
            var member = new Site();
            int number = member.NewUser(Site.NewName("mem"));
            string title = "星" + Tag();
            const string page = "/AdminInfo/StarManager/StarInfos.aspx";
            admin.Get(page);
            var form = new Dictionary<string, string> { ["Tb_StarTitle"] = title, ["Tb_Starorder"] = "5", ["Tb_Starcolumn"] = "3", ["Tb_BBsNum"] = "0", ["Tb_MemberNums"] = "0", ["Tb_Dis"] = "介绍", ["Tb_MyNumber"] = "0" };
            // The star picture is uploaded by its own button before btnSubmit saves the star.
            // StarImg then holds a thumbnail path under Tumh, and Cb_CanSenBBs sets Ifbbsshow to
            // 1.
            admin.PostBack(page, form, button: "ButtonUpStarImg", upload: ("FileUpload_StarImg", "s.png", Site.Png));
            admin.PostBack(page, new(form) { ["Cb_CanSenBBs"] = "on" }, button: "btnSubmit");
            int star = Convert.ToInt32(Site.Scalar("select ID from Star_Main where StarTitle=@p0", title));
            Assert.Matches("^/UploadImg/Tumh/th_\\d+\\.png$", (string)Site.Scalar("select StarImg from Star_Main where ID=@p0", star));
            Assert.Equal(1, Site.Scalar("select Ifbbsshow from Star_Main where ID=@p0", star));
            // the next star added without a picture of its own does not take this one's
            admin.Get(page);
            admin.PostBack(page, new(form) { ["Tb_StarTitle"] = "无图" + title }, button: "btnSubmit");
            // A star saved after a fresh Get with no upload has a NULL StarImg. With Cb_CanSenBBs
            // left out of the form, Ifbbsshow is 0.
            Assert.Equal(DBNull.Value, Site.Scalar("select StarImg from Star_Main where StarTitle=@p0", "无图" + title));
            Assert.Equal(0, Site.Scalar("select Ifbbsshow from Star_Main where StarTitle=@p0", "无图" + title));

            admin.Get(page + "?starid=" + star);
            // The edit leaves Cb_CanSenBBs out, which clears Ifbbsshow to 0 on the existing star
            // while the title changes.
            admin.PostBack(page + "?starid=" + star, new(form) { ["Tb_StarTitle"] = title + "改" }, button: "btnSubmit");
            Assert.Equal(0, Site.Scalar("select Ifbbsshow from Star_Main where ID=@p0", star));
            Assert.Equal(title + "改", Site.Scalar("select StarTitle from Star_Main where ID=@p0", star));

            admin.Get("/AdminInfo/StarManager/StarlistZ.aspx");
            admin.PostBack("/AdminInfo/StarManager/StarlistZ.aspx", new() { ["Tb_SelectText"] = title }, "ImageButton1");
            Assert.Contains("<td>" + title + "改</td>", admin.Html);
            Assert.Contains("/AjaxValidate/AjaxMod.ashx", admin.Html);
            // The list page posts to AjaxMod.ashx to set a star's Starorder from content. A
            // session with no login gets an empty answer and the order stays 5. The admin gets acc
            // and the order becomes 9, while Starcolumn keeps its 3.
            Assert.Equal("", new Site().Post("/AjaxValidate/AjaxMod.ashx", new Dictionary<string, string> { ["starid"] = star.ToString(), ["content"] = "8" }));
            Assert.Equal(5, Site.Scalar("select Starorder from Star_Main where ID=@p0", star));
            Assert.Equal("acc", admin.Post("/AjaxValidate/AjaxMod.ashx", new Dictionary<string, string> { ["starid"] = star.ToString(), ["content"] = "9" }));
            Assert.Equal(9, Site.Scalar("select Starorder from Star_Main where ID=@p0", star));
            Assert.Equal(3, Site.Scalar("select Starcolumn from Star_Main where ID=@p0", star));

            admin.Get("/AdminInfo/StarManager/AddStarManager.aspx?starid=" + star);
            Assert.Contains(title + "改", admin.Html);
            // Adding the member by number makes a Star_Box row tying StarID to MyNumber. The box
            // list then finds that row when searched by the member number.
            admin.PostBack("/AdminInfo/StarManager/AddStarManager.aspx?starid=" + star, new() { ["Tb_MemberNum"] = number.ToString(), ["Tb_BBsNum"] = "1" }, button: "btnSubmit");
            int box = Convert.ToInt32(Site.Scalar("select ID from Star_Box where StarID=@p0 and MyNumber=@p1", star, number));
            admin.Get("/AdminInfo/StarManager/StarBoxList.aspx");
            admin.PostBack("/AdminInfo/StarManager/StarBoxList.aspx", new() { ["Tb_SelectText"] = number.ToString() }, "ImageButton1");
            Assert.Contains("<td>" + title + "改</td>", admin.Html);
            // The box list's delete link carries the Star_Box ID in starid, not the star's ID.
            admin.Get(admin.Link("StarBoxList.aspx?starid=" + box + "&"));
            Assert.Equal(0L, Site.Scalar("select count(*) from Star_Box where ID=@p0", box));

            // a delete is a link of the list, not an address another page could load
            int other = Insert("insert into Star_Main (StarTitle, Starcolumn) values (@p0, 1)", "一号" + title);
            foreach (var list in new[] { "/AdminInfo/StarManager/Starlist.aspx", "/AdminInfo/StarManager/Starlist1.aspx" })
            {
                admin.Get(list + "?starid=" + other);
                // Loading each list with ?starid= leaves the star in place. Only the link that
                // DeleteFromList takes from a search on each list removes the star.
                Assert.Equal(1L, Site.Scalar("select count(*) from Star_Main where ID=@p0", other));
            }
            admin.DeleteFromList("/AdminInfo/StarManager/Starlist1.aspx", "一号" + title, "Starlist1.aspx?starid=" + other + "&");
            admin.DeleteFromList("/AdminInfo/StarManager/Starlist.aspx", title, "Starlist.aspx?starid=" + star + "&");
            Assert.Equal(0L, Site.Scalar("select count(*) from Star_Main where ID in (@p0, @p1)", other, star));

            // 25 stars found by a search: page 2 of the search holds 5, on both lists
            Site.Scalar("insert into Star_Main (StarTitle, Starcolumn, Recommend) select concat(if(seq <= 25, @p0, '别的星'), seq), 1, 1 from seq_1_to_45", "搜" + title);
            Assert.Equal(5, admin.RowsOnPage2AfterSearch("/AdminInfo/StarManager/Starlist.aspx", "搜" + title));
            Assert.Equal(5, admin.RowsOnPage2AfterSearch("/AdminInfo/StarManager/Starlist1.aspx", "搜" + title));
        }

        [Fact]
        public void ForumPostsAreSearchedEditedFlaggedAndDeleted()
        {
            var admin = new Site();
            int me = admin.NewAdmin();
            string tag = Tag();
            int star = Insert("insert into Star_Main (StarTitle, Starcolumn) values (@p0, 1)", "坛" + tag);
            // The post belongs to the admin's number and to a fresh star, so the star's public
            // page can be checked for it below.
            int post = Insert("insert into Star_BBS (StarID, BBsTitle, BBsNr, MyNumber) values (@p0, @p1, @p2, @p3)", star, "标题" + tag, "内容" + tag, me);
            admin.Get("/AdminInfo/StarManager/BBSlistAll.aspx");
            admin.PostBack("/AdminInfo/StarManager/BBSlistAll.aspx", new() { ["Tb_SelectText"] = "标题" + tag }, "ImageButton1");
            Assert.Single(Regex.Matches(admin.Html, "class=\"row\""));
            admin.Get("/AdminInfo/StarManager/BBSlistRPT.aspx");
            // BBSlistAll finds the post by its title and BBSlistRPT by its body text.
            admin.PostBack("/AdminInfo/StarManager/BBSlistRPT.aspx", new() { ["Tb_SelectText"] = "内容" + tag }, "ImageButton1");
            Assert.Contains("<td>标题" + tag + "</td>", admin.Html);

            admin.Get("/AdminInfo/StarManager/GetBBSInfos.aspx?starid=" + post);
            // Saving through GetBBSInfos renames the post and sets the recommend and hot flags,
            // while BBsNr keeps its text.
            admin.PostBack("/AdminInfo/StarManager/GetBBSInfos.aspx?starid=" + post, new() { ["Tb_StarTitle"] = "精华" + tag, ["Cb_Recommend"] = "on", ["Cb_HOT"] = "on" }, button: "btnSubmit");
            Assert.Equal("内容" + tag, Site.Scalar("select BBsNr from Star_BBS where ID=@p0", post));
            var visitor = new Site();
            visitor.Get("/Star/StarInfos.aspx?Starid=" + star);
            // The star's public page then lists the post, with its new title, in both the
            // recommend and the hot paragraphs.
            Assert.Contains("<p class=\"recommend\"><a href=\"/Star/BBSInfos.aspx?BBsid=" + post + "\">精华" + tag, visitor.Html);
            Assert.Contains("<p class=\"hot\"><a href=\"/Star/BBSInfos.aspx?BBsid=" + post + "\">精华" + tag, visitor.Html);

            foreach (var list in new[] { "/AdminInfo/StarManager/BBSlistAll.aspx", "/AdminInfo/StarManager/BBSlistRPT.aspx" })
            {
                admin.Get(list + "?starid=" + post);
                Assert.Equal(1L, Site.Scalar("select count(*) from Star_BBS where ID=@p0", post));
            }
            admin.DeleteFromList("/AdminInfo/StarManager/BBSlistRPT.aspx", "内容" + tag, "BBSlistRPT.aspx?starid=" + post + "&");
            Assert.Equal(0L, Site.Scalar("select count(*) from Star_BBS where ID=@p0", post));
            // The post is written again, because the first delete removed it, so the other list
            // has a row to delete.
            post = Insert("insert into Star_BBS (StarID, BBsTitle, BBsNr, MyNumber) values (@p0, @p1, @p2, @p3)", star, "标题" + tag, "内容" + tag, me);
            admin.DeleteFromList("/AdminInfo/StarManager/BBSlistAll.aspx", "标题" + tag, "BBSlistAll.aspx?starid=" + post + "&");
            Assert.Equal(0L, Site.Scalar("select count(*) from Star_BBS where ID=@p0", post));

            // 25 posts found by a search: page 2 of the search holds 5, on both lists
            Site.Scalar("insert into Star_BBS (StarID, BBsTitle, BBsNr) select @p0, concat(if(seq <= 25, @p1, '别的帖'), seq), concat(if(seq <= 25, @p1, '别的'), seq) from seq_1_to_45", star, "搜" + tag);
            Assert.Equal(5, admin.RowsOnPage2AfterSearch("/AdminInfo/StarManager/BBSlistAll.aspx", "搜" + tag));
            Assert.Equal(5, admin.RowsOnPage2AfterSearch("/AdminInfo/StarManager/BBSlistRPT.aspx", "搜" + tag));
        }

        [Fact]
        public void GamesAreListedEditedWithAPictureAndDeleted()
        {
            var admin = new Site();
            int me = admin.NewAdmin();
            string name = "游戏" + Tag();
            int game = Insert("insert into GameInfo (GameName, GameType, GameWidth, GameHight, UserNumber) values (@p0, '休闲', 300, 200, @p1)", name, me);
            admin.Get("/AdminInfo/StarManager/PassGamelist.aspx");
            admin.PostBack("/AdminInfo/StarManager/PassGamelist.aspx", new() { ["Tb_SelectText"] = name }, "ImageButton1");
            Assert.Contains("<td>" + name + "</td>", admin.Html);

            const string page = "/AdminInfo/StarManager/GameInfos.aspx?starid=";
            admin.Get(page + game);
            var form = new Dictionary<string, string> { ["Tb_StarTitle"] = name + "改", ["tb_H"] = "250", ["tb_W"] = "350", ["Tb_Dis"] = "介绍" };
            // The picture is uploaded first. btnSubmit then saves the title, tb_W as GameWidth
            // 350, tb_H, and the thumbnail path as GamePic.
            admin.PostBack(page + game, form, button: "ButtonUpStarImg", upload: ("FileUpload_StarImg", "g.png", Site.Png));
            admin.PostBack(page + game, form, button: "btnSubmit");
            Assert.Contains("修改成功！", admin.Html);
            Assert.Equal(350, Site.Scalar("select GameWidth from GameInfo where ID=@p0", game));
            Assert.Matches("^/UploadGameImg/Tumh/th_\\d+\\.png$", (string)Site.Scalar("select GamePic from GameInfo where ID=@p0", game));
            // btnCancel saves nothing further and redirects to the game list.
            admin.PostBack(page + game, form, button: "btnCancel");
            Assert.Equal("/AdminInfo/StarManager/PassGamelist.aspx", admin.Location);
            // another game saved without a picture of its own keeps its picture
            int second = Insert("insert into GameInfo (GameName, GamePic, GameWidth, GameHight, UserNumber) values (@p0, '/g2.png', 300, 200, @p1)", "二号" + name, me);
            admin.Get(page + second);
            // The second game is saved with the same fields after a fresh Get and no upload, and
            // its GamePic stays /g2.png.
            admin.PostBack(page + second, form, button: "btnSubmit");
            Assert.Equal("/g2.png", Site.Scalar("select GamePic from GameInfo where ID=@p0", second));

            admin.Get("/AdminInfo/StarManager/PassGamelist.aspx?starid=" + game);
            // Loading the list with ?starid= leaves the game in place; the link found by searching
            // the list deletes it.
            Assert.Equal(1L, Site.Scalar("select count(*) from GameInfo where ID=@p0", game));
            admin.DeleteFromList("/AdminInfo/StarManager/PassGamelist.aspx", name, "PassGamelist.aspx?starid=" + game + "&");
            Assert.Equal(0L, Site.Scalar("select count(*) from GameInfo where ID=@p0", game));

            // 25 games found by a search: page 2 of the search holds 5
            Site.Scalar("insert into GameInfo (GameName, UserNumber) select concat(if(seq <= 25, @p0, '别的游戏'), seq), @p1 from seq_1_to_45", "搜" + name, me);
            Assert.Equal(5, admin.RowsOnPage2AfterSearch("/AdminInfo/StarManager/PassGamelist.aspx", "搜" + name));
        }

        [Fact]
        public void APictureOfAnotherTypeIsRefused()
        {
            var admin = new Site();
            admin.NewAdmin();
            admin.Get("/AdminInfo/StarManager/StarInfos.aspx");
            // The file is named .gif but holds the same PNG bytes that pass in the other uploads,
            // so the name is what gets it refused with 格式不正确 (wrong format).
            admin.PostBack("/AdminInfo/StarManager/StarInfos.aspx", new() { ["Tb_StarTitle"] = "星" }, button: "ButtonUpStarImg", upload: ("FileUpload_StarImg", "s.gif", Site.Png));
            Assert.Contains("格式不正确", admin.Html);
        }
    }
}
