using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>Admin back office, part 2: news, columns, stars, memberships, forum posts, games.</summary>
    public class AdminContentTests
    {
        static string Tag() { return Guid.NewGuid().ToString("N").Substring(0, 6); }

        static int Insert(string sql, params object[] args)
        {
            return Convert.ToInt32(Site.Scalar(sql + "; select last_insert_id();", args));
        }

        [Fact]
        public void ArticleIsWrittenWithPicturesListedSearchedEditedAndShownOnThePortal()
        {
            var admin = new Site();
            admin.NewAdmin();
            string title = "公告" + Tag();
            const string page = "/AdminInfo/NewsManager/GetAllNews.aspx";
            admin.Get(page);
            var form = new Dictionary<string, string> { ["Tb_NewsTitle"] = title, ["Dd_list"] = "5", ["Tb_DJ"] = "7", ["Cb_Recommend"] = "on" };
            admin.PostBack(page, new(form) { ["Cb_IfPic"] = "on" }, eventTarget: "Cb_IfPic");
            admin.PostBack(page, new(form) { ["Cb_IfPic"] = "on" }, button: "UpPicNewsButten", upload: ("FileUpload_Img", "t.png", Site.Png));
            Assert.Contains("上传图片成功！", admin.Html);
            admin.PostBack(page, new(form) { ["Cb_IfPic"] = "on", ["Cb_IfNewsPic"] = "on" }, eventTarget: "Cb_IfNewsPic");
            admin.PostBack(page, new(form) { ["Cb_IfPic"] = "on", ["Cb_IfNewsPic"] = "on", ["FCKeditorForNews"] = "<p>正文内容</p>" }, button: "Button1", upload: ("FileUpload_NewsImg", "b.png", Site.Png));
            var body = System.Net.WebUtility.HtmlDecode(Regex.Match(admin.Html, "<textarea name=\"FCKeditorForNews\"[^>]*>([^<]*)</textarea>").Groups[1].Value);
            Assert.Matches("<img[^>]*/UploadNewimg/\\d+\\.png", body);
            admin.PostBack(page, new(form) { ["Cb_IfPic"] = "on", ["Cb_IfNewsPic"] = "on", ["FCKeditorForNews"] = body }, button: "btnSubmit");
            Assert.Equal("/AdminInfo/NewsManager/AllNews.aspx", admin.Location);

            int id = Convert.ToInt32(Site.Scalar("select ID from News where NewsTitle=@p0", title));
            Assert.Matches("^/UploadNewimg/Tumh/th_\\d+\\.png$", (string)Site.Scalar("select NewsImage from News where ID=@p0", id));
            Assert.Equal(5, Site.Scalar("select NewsColumn from News where ID=@p0", id));
            Assert.Equal(1, Site.Scalar("select Recommend from News where ID=@p0", id));
            var visitor = new Site();
            visitor.Get("/Newsinfo.aspx?newsid=" + id);
            Assert.Contains("正文内容", visitor.Html);
            Assert.Matches("<img[^>]*/UploadNewimg/\\d+\\.png", visitor.Html);
            visitor.Get("/");
            Assert.Contains("newsid=" + id + "\">" + title, visitor.Html);

            admin.Get("/AdminInfo/NewsManager/AllNews.aspx");
            admin.PostBack("/AdminInfo/NewsManager/AllNews.aspx", new() { ["Tb_SelectText"] = title }, "ImageButton1");
            Assert.Single(Regex.Matches(admin.Html, "class=\"row\""));
            admin.Get(page + "?newsid=" + id);
            Assert.Contains("value=\"" + title + "\"", admin.Html);
            admin.PostBack(page + "?newsid=" + id, new() { ["Tb_NewsTitle"] = title + "改", ["Dd_list"] = "5", ["Tb_DJ"] = "7", ["FCKeditorForNews"] = body }, button: "btnSubmit");
            Assert.Equal(title + "改", Site.Scalar("select NewsTitle from News where ID=@p0", id));
            admin.Get("/AdminInfo/NewsManager/AllNews.aspx?newsid=" + id);
            Assert.Equal(0L, Site.Scalar("select count(*) from News where ID=@p0", id));
        }

        [Fact]
        public void GameSiteNewsAreListedApartAndWrittenWithTheirEditor()
        {
            var admin = new Site();
            admin.NewAdmin();
            string title = "窝窝" + Tag();
            admin.Get("/AdminInfo/NewsManager/GetwowoNews.aspx");
            admin.PostBack("/AdminInfo/NewsManager/GetwowoNews.aspx", new() { ["Tb_NewsTitle"] = title, ["Dd_list"] = "10", ["Tb_DJ"] = "0", ["FCKeditorForNews"] = "<p>游戏新闻内容</p>" }, button: "btnSubmit");
            Assert.Equal("/AdminInfo/NewsManager/AllNews.aspx", admin.Location);
            Insert("insert into News (NewsTitle, NewsColumn) values (@p0, 1)", "门户" + title);
            admin.Get("/AdminInfo/NewsManager/braleniaNews.aspx");
            Assert.Contains("<td>" + title + "</td>", admin.Html);
            Assert.DoesNotContain("门户" + title, admin.Html);
        }

        [Fact]
        public void ColumnsAreAddedEditedAndShownAsATree()
        {
            var admin = new Site();
            admin.NewAdmin();
            string name = "栏目" + Tag();
            admin.Get("/AdminInfo/NewsManager/ColumeManage.aspx");
            admin.PostBack("/AdminInfo/NewsManager/ColumeManage.aspx", new() { ["Tb_ColumeName"] = name, ["Tb_ColumeAbout"] = "顶级", ["ddl_ColumeListName"] = "0" }, button: "btnSubmit");
            int top = Convert.ToInt32(Site.Scalar("select ID from Colume where ColumeName=@p0", name));
            Site.Scalar("insert into Colume (ColumeName, ColumeId) values (@p0, @p1)", "子" + name, top);
            admin.Get("/AdminInfo/NewsManager/ColumeManage.aspx");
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
            admin.PostBack(page, form, button: "ButtonUpStarImg", upload: ("FileUpload_StarImg", "s.png", Site.Png));
            admin.PostBack(page, form, button: "btnSubmit");
            int star = Convert.ToInt32(Site.Scalar("select ID from Star_Main where StarTitle=@p0", title));
            Assert.Matches("^/UploadImg/Tumh/th_\\d+\\.png$", (string)Site.Scalar("select StarImg from Star_Main where ID=@p0", star));

            admin.Get(page + "?starid=" + star);
            admin.PostBack(page + "?starid=" + star, new(form) { ["Tb_StarTitle"] = title + "改", ["Cb_CanSenBBs"] = "on" }, button: "btnSubmit");
            Assert.Equal(1, Site.Scalar("select Ifbbsshow from Star_Main where ID=@p0", star));
            Assert.Equal(title + "改", Site.Scalar("select StarTitle from Star_Main where ID=@p0", star));

            admin.Get("/AdminInfo/StarManager/StarlistZ.aspx");
            admin.PostBack("/AdminInfo/StarManager/StarlistZ.aspx", new() { ["Tb_SelectText"] = title }, "ImageButton1");
            Assert.Contains("<td>" + title + "改</td>", admin.Html);
            Assert.Contains("/AjaxValidate/AjaxMod.ashx", admin.Html);
            Assert.Equal("acc", admin.Post("/AjaxValidate/AjaxMod.ashx", new Dictionary<string, string> { ["starid"] = star.ToString(), ["content"] = "9" }));
            Assert.Equal(9, Site.Scalar("select Starorder from Star_Main where ID=@p0", star));
            Assert.Equal(3, Site.Scalar("select Starcolumn from Star_Main where ID=@p0", star));

            admin.Get("/AdminInfo/StarManager/AddStarManager.aspx?starid=" + star);
            Assert.Contains(title + "改", admin.Html);
            admin.PostBack("/AdminInfo/StarManager/AddStarManager.aspx?starid=" + star, new() { ["Tb_MemberNum"] = number.ToString(), ["Tb_BBsNum"] = "1" }, button: "btnSubmit");
            int box = Convert.ToInt32(Site.Scalar("select ID from Star_Box where StarID=@p0 and MyNumber=@p1", star, number));
            admin.Get("/AdminInfo/StarManager/StarBoxList.aspx");
            admin.PostBack("/AdminInfo/StarManager/StarBoxList.aspx", new() { ["Tb_SelectText"] = number.ToString() }, "ImageButton1");
            Assert.Contains("<td>" + title + "改</td>", admin.Html);
            admin.Get("/AdminInfo/StarManager/StarBoxList.aspx?starid=" + box);
            Assert.Equal(0L, Site.Scalar("select count(*) from Star_Box where ID=@p0", box));

            admin.Get("/AdminInfo/StarManager/Starlist.aspx?starid=" + star);
            Assert.Equal(0L, Site.Scalar("select count(*) from Star_Main where ID=@p0", star));
        }

        [Fact]
        public void ForumPostsAreSearchedEditedFlaggedAndDeleted()
        {
            var admin = new Site();
            int me = admin.NewAdmin();
            string tag = Tag();
            int star = Insert("insert into Star_Main (StarTitle, Starcolumn) values (@p0, 1)", "坛" + tag);
            int post = Insert("insert into Star_BBS (StarID, BBsTitle, BBsNr, MyNumber) values (@p0, @p1, @p2, @p3)", star, "标题" + tag, "内容" + tag, me);
            admin.Get("/AdminInfo/StarManager/BBSlistAll.aspx");
            admin.PostBack("/AdminInfo/StarManager/BBSlistAll.aspx", new() { ["Tb_SelectText"] = "标题" + tag }, "ImageButton1");
            Assert.Single(Regex.Matches(admin.Html, "class=\"row\""));
            admin.Get("/AdminInfo/StarManager/BBSlistRPT.aspx");
            admin.PostBack("/AdminInfo/StarManager/BBSlistRPT.aspx", new() { ["Tb_SelectText"] = "内容" + tag }, "ImageButton1");
            Assert.Contains("<td>标题" + tag + "</td>", admin.Html);

            admin.Get("/AdminInfo/StarManager/GetBBSInfos.aspx?starid=" + post);
            admin.PostBack("/AdminInfo/StarManager/GetBBSInfos.aspx?starid=" + post, new() { ["Tb_StarTitle"] = "精华" + tag, ["Cb_Recommend"] = "on", ["Cb_HOT"] = "on" }, button: "btnSubmit");
            Assert.Equal("内容" + tag, Site.Scalar("select BBsNr from Star_BBS where ID=@p0", post));
            var visitor = new Site();
            visitor.Get("/Star/StarInfos.aspx?Starid=" + star);
            Assert.Contains("<p class=\"recommend\"><a href=\"/Star/BBSInfos.aspx?BBsid=" + post + "\">精华" + tag, visitor.Html);
            Assert.Contains("<p class=\"hot\"><a href=\"/Star/BBSInfos.aspx?BBsid=" + post + "\">精华" + tag, visitor.Html);

            admin.Get("/AdminInfo/StarManager/BBSlistAll.aspx?starid=" + post);
            Assert.Equal(0L, Site.Scalar("select count(*) from Star_BBS where ID=@p0", post));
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
            admin.PostBack(page + game, form, button: "ButtonUpStarImg", upload: ("FileUpload_StarImg", "g.png", Site.Png));
            admin.PostBack(page + game, form, button: "btnSubmit");
            Assert.Contains("修改成功！", admin.Html);
            Assert.Equal(350, Site.Scalar("select GameWidth from GameInfo where ID=@p0", game));
            Assert.Matches("^/UploadGameImg/Tumh/th_\\d+\\.png$", (string)Site.Scalar("select GamePic from GameInfo where ID=@p0", game));
            admin.PostBack(page + game, form, button: "btnCancel");
            Assert.Equal("/AdminInfo/StarManager/PassGamelist.aspx", admin.Location);

            admin.Get("/AdminInfo/StarManager/PassGamelist.aspx?starid=" + game);
            Assert.Equal(0L, Site.Scalar("select count(*) from GameInfo where ID=@p0", game));
        }

        [Fact]
        public void APictureOfAnotherTypeIsRefused()
        {
            var admin = new Site();
            admin.NewAdmin();
            admin.Get("/AdminInfo/StarManager/StarInfos.aspx");
            admin.PostBack("/AdminInfo/StarManager/StarInfos.aspx", new() { ["Tb_StarTitle"] = "星" }, button: "ButtonUpStarImg", upload: ("FileUpload_StarImg", "s.gif", Site.Png));
            Assert.Contains("格式不正确", admin.Html);
        }
    }
}
