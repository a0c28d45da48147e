/*
 * Tests the user centre pages and the AJAX handlers under /AjaxValidate/. Each test builds one or
 * more sessions with NewUser and acts through WebForms postbacks or plain posts. It then checks
 * the answer text, the redirects and the rows in MySQL. A handler's answer is a short word such as
 * "acc", "err", "have", "max" or "nologin", or an empty body. Several tests keep a page's HTML,
 * end the session through /PassHome/Cancle.aspx, and then post the kept form, to show that such a
 * post is sent to the login and writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>User centre and member pages: status, logs, profile, messages, friends, follow, comments.</summary>
    public class UserCentreTests
    {
        /// <summary>
        /// Handler is a file name such as AjaxDel.ashx. The session's cookies go with the post, so
        /// a new Site() posts as a visitor.
        /// </summary>
        static string Ajax(Site site, string handler, Dictionary<string, string> fields)
        {
            return site.Post("/AjaxValidate/" + handler, fields);
        }

        /// <summary>
        /// Click starts at 1. The new ID is returned through last_insert_id() in the same batch, so
        /// paging and UBB rendering can be set up without the editor.
        /// </summary>
        static int NewLog(int number, string title, string text)
        {
            return Convert.ToInt32(Site.Scalar("insert into Log (MyNumber, Title, LogText, Click) values (@p0, @p1, @p2, 1); select last_insert_id();", number, title, text));
        }

        /// <summary>
        /// A status posted from the left panel of /Home/ must be stored in Main_UserInfo.ShuoShuo,
        /// appear as one EveType 1 row in Even, and show in the panel. The earlier event is seeded
        /// first so the later check can show the new status is listed ahead of it.
        /// </summary>
        [Fact]
        public void StatusFromTheLeftPanelIsStoredAndShown()
        {
            var site = new Site();
            int number = site.NewUser(Site.NewName("ss"));
            string status = "今天天气" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Site.Scalar("insert into Even (MyNumber, EveType, Events) values (@p0, 1, '早先的动态')", number);
            site.Get("/Home/");
            site.PostBack("/Home/", new() { ["tb_textshuoshuo"] = status }, "ImageButton1");
            Assert.Contains("<span id=\"leftShuoShuo\">" + status + "</span>", site.Html);
            Assert.Equal(status, Site.Scalar("select ShuoShuo from Main_UserInfo where UserNumber=@p0", number));
            Assert.Equal(1L, Site.Scalar("select count(*) from Even where MyNumber=@p0 and EveType=1 and Events=@p1", number, status));
            site.Get("/Home/");
            // The first event right after the heading must be the new status, ahead of the seeded
            // one. [^<]* takes whatever text comes before the full-width colon.
            Assert.Matches("<h2>全部动态</h2>\\s*<p class=\"even\">[^<]*：" + status + "</p>", site.Html);
        }

        /// <summary>
        /// Writes a log through the UBB editor and edits it. It checks that another user and a
        /// visitor cannot change it, pages through the list, deletes the log, and finally posts a
        /// form after logout.
        /// </summary>
        [Fact]
        public void WriteEditPageAndDeleteLogs()
        {
            var site = new Site();
            int number = site.NewUser(Site.NewName("log"));
            site.Get("/Home/AddLog.aspx");
            Assert.Contains("/Ubb/images/post/boardeditor.js", site.Html);
            // The editor's colour menu calls ubbTag with the textarea's client ID; the quotes
            // reach the page HTML-encoded as &#39;.
            Assert.Contains("ubbTag(&#39;ZyUbb1_Content&#39;, &#39;[color=&#39;+this.value", site.Html);
            Assert.Contains("id=\"ZyUbb1_Content\"", site.Html);
            // Name turns the ID Content into the prefixed form name ending in $Content that the
            // page renders, to match the ZyUbb1_Content id checked above.
            site.PostBack("/Home/AddLog.aspx", new() { ["tb_title"] = "第一篇", ["Content"] = "[color=red]红色的字[/color]" }, "But_TJ");
            Assert.Equal("/Home/Log2.aspx", site.Location);
            int id = Convert.ToInt32(Site.Scalar("select ID from Log where MyNumber=@p0", number));

            // Lid opens the same page as an editor, loaded with the stored UBB text unchanged.
            site.Get("/Home/AddLog.aspx?Lid=" + id);
            Assert.Contains("[color=red]红色的字[/color]", site.Html);
            site.PostBack("/Home/AddLog.aspx?Lid=" + id, new() { ["tb_title"] = "改过的", ["Content"] = "新的内容" }, "But_TJ");
            Assert.Equal("改过的", Site.Scalar("select Title from Log where ID=@p0", id));
            // Editing leaves the log with its original owner.
            Assert.Equal(number, Site.Scalar("select MyNumber from Log where ID=@p0", id));

            // another user can neither edit nor delete it, nor can a visitor
            var other = new Site();
            other.NewUser(Site.NewName("oth"));
            other.Get("/Home/AddLog.aspx?Lid=" + id);
            other.PostBack("/Home/AddLog.aspx?Lid=" + id, new() { ["tb_title"] = "别人改的", ["Content"] = "别人的内容" }, "But_TJ");
            Assert.Equal("改过的", Site.Scalar("select Title from Log where ID=@p0", id));
            // Another user gets "err" and a visitor gets an empty answer, and neither removes the
            // log.
            Assert.Equal("err", Ajax(other, "AjaxDel.ashx", new() { ["leixing"] = "log", ["leixingid"] = id.ToString() }));
            Assert.Equal("", Ajax(new Site(), "AjaxDel.ashx", new() { ["leixing"] = "log", ["leixingid"] = id.ToString() }));

            // Six more logs make seven, and a page lists six, newest first. So page 1 holds the
            // six new ones and the edited first log falls to page 2, while 日志7 does not.
            for (int i = 2; i <= 7; i++) NewLog(number, "日志" + i, "内容");
            site.Get("/Home/Log2.aspx");
            Assert.Equal(6, Regex.Matches(site.Html, "class=\"log\"").Count);
            Assert.DoesNotContain("改过的", site.Html);
            // Loading the list from another session in between shows that this session's page 2
            // does not depend on who loaded the list last.
            other.Get("/Home/Log2.aspx");
            site.Callback("/Home/Log2.aspx", 2);
            Assert.Contains("改过的", site.Html);
            Assert.DoesNotContain("日志7", site.Html);

            Assert.Equal("acc", Ajax(site, "AjaxDel.ashx", new() { ["leixing"] = "log", ["leixingid"] = id.ToString() }));
            Assert.Equal(0L, Site.Scalar("select count(*) from Log where ID=@p0", id));

            // a form sent after the session has ended goes to the login and writes nothing
            site.Get("/Home/AddLog.aspx");
            string form = site.Html;
            site.Get("/PassHome/Cancle.aspx");
            // Html is set back to the kept form so PostBack sends its hidden fields even though
            // the session has ended.
            site.Html = form;
            site.PostBack("/Home/AddLog.aspx", new() { ["tb_title"] = "登出以后", ["Content"] = "登出以后写的内容" }, "But_TJ");
            Assert.Equal("/Login/", site.Location);
            Assert.Equal(0L, Site.Scalar("select count(*) from Log where Title='登出以后'"));
        }

        [Fact]
        public void ProfileOfTheUserCentreIsSaved()
        {
            var site = new Site();
            int number = site.NewUser(Site.NewName("med"));
            site.Get("/Home/Med_UserInfo.aspx");
            // An ID number of 123 is refused with a message on the page; the full 18 digits in the
            // next postback save and redirect to /Home/.
            site.PostBack("/Home/Med_UserInfo.aspx", new() { ["tb_UserName"] = "昵称", ["tb_RealName"] = "张三", ["tb_UserID"] = "123", ["tb_QQ"] = "888" }, "ImageButton1");
            Assert.Contains("身份证必须是18位的数字！", site.Html);
            site.PostBack("/Home/Med_UserInfo.aspx", new() { ["tb_UserName"] = "昵称", ["tb_RealName"] = "张三", ["tb_UserID"] = "110101199001011234", ["tb_QQ"] = "888" }, "ImageButton1");
            Assert.Equal("/Home/", site.Location);
            Assert.Equal("张三", Site.Scalar("select RealName from `User` where Number=@p0", number));
            Assert.Equal("110101199001011234", Site.Scalar("select UserId from `User` where Number=@p0", number));
            // The nickname is stored in Pass_UserInfo.Pass_Name, while RealName and UserId are
            // stored in User.
            Assert.Equal("昵称", Site.Scalar("select Pass_Name from Pass_UserInfo where Pass_Number=@p0", number));

            site.Get("/Home/Med_UserInfo.aspx");
            // An empty field set: only the page's hidden fields, the bt_upImg button and the
            // picture are sent.
            site.PostBack("/Home/Med_UserInfo.aspx", new(), button: "bt_upImg", upload: ("FileUpload_Img", "a.png", Site.Png));
            var img = (string)Site.Scalar("select Head_Img from Pass_UserInfo where Pass_Number=@p0", number);
            Assert.StartsWith("/UploadImg/Tumh/th_", img);
            // The QQ value saved earlier is still there after the picture upload, so the upload
            // does not clear the other fields.
            Assert.Equal("888", Site.Scalar("select QQ from Pass_UserInfo where Pass_Number=@p0", number));
            // A fresh session can still log in with the same user name and password after the
            // profile save.
            Assert.True(new Site().Login(Site.Scalar("select UserName from `User` where Number=@p0", number).ToString(), "password123"));

            // a save sent after the session has ended goes to the login
            site.Get("/Home/Med_UserInfo.aspx");
            string form = site.Html;
            site.Get("/PassHome/Cancle.aspx");
            site.Html = form;
            site.PostBack("/Home/Med_UserInfo.aspx", new() { ["tb_UserName"] = "昵称", ["tb_RealName"] = "张三", ["tb_UserID"] = "110101199001011234", ["tb_QQ"] = "888" }, "ImageButton1");
            Assert.Equal("/Login/", site.Location);
        }

        /// <summary>
        /// Sends a message from one session to another, lists it by type, and checks that only the
        /// receiver may delete it.
        /// </summary>
        [Fact]
        public void MessagesAreSentListedByTypeAndDeleted()
        {
            var sender = new Site();
            int from = sender.NewUser(Site.NewName("from"));
            var receiver = new Site();
            int to = receiver.NewUser(Site.NewName("to"));
            sender.Get("/Home/SendMsgs.aspx?tooid=" + to);
            Assert.Contains("var myid = \"" + from + "\"", sender.Html);
            // The posted myid is the receiver's number, yet the stored MyNumber is the sender's,
            // so the sender comes from the session.
            Assert.Equal("acc", Ajax(sender, "AjaxSendMsg.ashx", new() { ["Text"] = "你好", ["myid"] = to.ToString(), ["tooid"] = to.ToString(), ["msgtype"] = "1" }));
            Assert.Equal(from, Site.Scalar("select MyNumber from Msg where TooNumber=@p0 and MsgText='你好'", to));
            sender.Get("/u/?Unum=" + to);
            Assert.Contains("sendMsg(myid, " + to, sender.Html);
            // A notice from number 0 with MsgType 2 lets the filter be checked: Type=1 must show
            // the user's message and hide this one.
            Site.Scalar("insert into Msg (MyNumber, TooNumber, MsgType, MsgText) values (0, @p0, 2, '系统通知')", to);

            receiver.Get("/Home/MsgList.aspx");
            Assert.Contains("你好", receiver.Html);
            Assert.Contains("系统通知", receiver.Html);
            receiver.Get("/Home/MsgList.aspx?Type=1");
            Assert.Contains("你好", receiver.Html);
            Assert.DoesNotContain("系统通知", receiver.Html);
            // The Msg row's ID is read from the ajaxDel call the list page writes for it.
            int id = Convert.ToInt32(Regex.Match(receiver.Html, "ajaxDel\\('Msg', (\\d+)\\)").Groups[1].Value);
            Assert.Equal("err", Ajax(sender, "AjaxDel.ashx", new() { ["leixing"] = "Msg", ["leixingid"] = id.ToString() }));
            Assert.Equal("acc", Ajax(receiver, "AjaxDel.ashx", new() { ["leixing"] = "Msg", ["leixingid"] = id.ToString() }));
            receiver.Get("/Home/MsgList.aspx?Type=1");
            Assert.DoesNotContain("你好", receiver.Html);
        }

        /// <summary>
        /// Adds a friend from their member page and checks that a repeat is refused. It then lists
        /// the friend with the default picture, pages the list, and deletes the friend.
        /// </summary>
        [Fact]
        public void FriendsAreAddedFromAMemberPageListedAndDeleted()
        {
            var other = new Site();
            string otherName = Site.NewName("fr");
            int friend = other.NewUser(otherName);
            var site = new Site();
            int me = site.NewUser(Site.NewName("me"));
            site.Get("/u/?Unum=" + friend);
            site.PostBack("/u/?Unum=" + friend, new(), "ImageButton_AddFriend");
            Assert.Contains("添加成功！", site.Html);
            // A second add of the same member is answered as a repeat and stores nothing more.
            site.PostBack("/u/?Unum=" + friend, new(), "ImageButton_AddFriend");
            Assert.Contains("不用重复添加", site.Html);

            site.Get("/Home/MyFriend.aspx");
            Assert.Contains(">" + otherName + "</a>", site.Html);
            // A friend with no head picture is shown with the default image.
            Assert.Contains("/Public/Images/noUserimg.jpg", site.Html);
            int id = Convert.ToInt32(Regex.Match(site.Html, "ajaxDel\\('friend', (\\d+)\\)").Groups[1].Value);
            Assert.Equal("err", Ajax(other, "AjaxDel.ashx", new() { ["leixing"] = "friend", ["leixingid"] = id.ToString() }));

            // six more: page 2 lists the first, whoever loaded the list in between
            Site.Scalar("insert into Main_Friend (My_Number, Friend_Number, Friend_Type) select @p0, @p1, 1 from seq_1_to_6", me, me);
            site.Get("/Home/MyFriend.aspx");
            other.Get("/Home/MyFriend.aspx");
            site.Callback("/Home/MyFriend.aspx", 2);
            Assert.Contains(">" + otherName + "</a>", site.Html);
            // The six extra rows are removed by hand so that the final count can reach 0 once the
            // one real friend is deleted.
            Site.Scalar("delete from Main_Friend where My_Number=@p0 and Friend_Number=@p0", me);
            Assert.Equal("acc", Ajax(site, "AjaxDel.ashx", new() { ["leixing"] = "friend", ["leixingid"] = id.ToString() }));
            Assert.Equal(0L, Site.Scalar("select count(*) from Main_Friend where My_Number=@p0", me));
        }

        /// <summary>
        /// Seeds two logs: one with closed UBB tags, and one whose color and font tags are never
        /// closed. The member page must close them in nesting order.
        /// </summary>
        [Fact]
        public void MemberPageShowsLogsWithUbbAndTakesFollowsAndComments()
        {
            var author = new Site();
            string name = Site.NewName("au");
            int number = author.NewUser(name);
            int log = NewLog(number, "我的日志", "[color=red]红字[/color][size=5]大字[/size]");
            NewLog(number, "没有结束标签", "[color=blue][font=黑体]蓝字");
            var visitor = new Site();
            int me = visitor.NewUser(Site.NewName("vi"));

            visitor.Get("/u/?Unum=" + number);
            Assert.Contains("<span id=\"memberName\">" + name + "</span>", visitor.Html);
            Assert.Contains("<font color=\"red\">红字</font><font size=\"5\">大字</font>", visitor.Html);
            Assert.Contains("<font color=\"blue\"><font face=\"黑体\">蓝字</font></font></div>", visitor.Html);
            // who follows and who comments is the user logged in, whatever number the form carries
            Assert.Equal("acc", Ajax(visitor, "AjaxAttention.ashx", new() { ["myid"] = number.ToString(), ["tooid"] = number.ToString() }));
            // The first follow was already stored as this visitor following the author, even
            // though myid named the author. So this repeat answers "have", and exactly one row
            // exists.
            Assert.Equal("have", Ajax(visitor, "AjaxAttention.ashx", new() { ["myid"] = me.ToString(), ["tooid"] = number.ToString() }));
            Assert.Equal(1L, Site.Scalar("select count(*) from Attention where MyNumber=@p0 and TooNumber=@p1", me, number));
            // A visitor without a session gets an empty answer.
            Assert.Equal("", Ajax(new Site(), "AjaxAttention.ashx", new() { ["myid"] = me.ToString(), ["tooid"] = "1" }));

            visitor.Get("/u/ulog.aspx?logid=" + log);
            Assert.Contains("<font color=\"red\">红字</font>", visitor.Html);
            // The page sets up its comment script with the log's ID and type 2, the same values
            // posted next.
            Assert.Contains("gameid: " + log + ", type: 2", visitor.Html);
            Assert.Equal("acc", Ajax(visitor, "AjaxPinglun.ashx", new() { ["Text"] = "写得真好啊朋友", ["usernumber"] = number.ToString(), ["gameid"] = log.ToString(), ["type"] = "2" }));
            // The comment's author is the visitor, found in BBSAll by the log's ID and the text.
            Assert.Equal(me, Site.Scalar("select MyNumber from BBSAll where BBS_ID=@p0 and BBS_Text='写得真好啊朋友'", log));
            // 加为好友 on a log page reached without the author's number befriends the author
            visitor.Get("/u/ulog.aspx?logid=" + log);
            visitor.PostBack("/u/ulog.aspx?logid=" + log, new(), "ImageButton_AddFriend");
            Assert.Contains("添加成功！", visitor.Html);
            Assert.Equal(1L, Site.Scalar("select count(*) from Main_Friend where My_Number=@p0 and Friend_Number=@p1", me, number));
            visitor.Get("/u/ulog.aspx?logid=" + log);
            Assert.Contains("写得真好啊朋友", visitor.Html);
        }

        /// <summary>
        /// A one-character comment gets "max". A visitor gets "nologin" from both the message
        /// handler and the comment handler.
        /// </summary>
        [Fact]
        public void HandlersRefuseAShortCommentAndAMessageWithoutSender()
        {
            var site = new Site();
            int me = site.NewUser(Site.NewName("ref"));
            Assert.Equal("max", Ajax(site, "AjaxPinglun.ashx", new() { ["Text"] = "短", ["usernumber"] = me.ToString(), ["gameid"] = "1", ["type"] = "2" }));
            Assert.Equal("nologin", Ajax(new Site(), "AjaxSendMsg.ashx", new() { ["Text"] = "你好", ["myid"] = me.ToString(), ["tooid"] = me.ToString(), ["msgtype"] = "1" }));
            Assert.Equal("nologin", Ajax(new Site(), "AjaxPinglun.ashx", new() { ["Text"] = "写得真好啊朋友", ["usernumber"] = me.ToString(), ["gameid"] = "1", ["type"] = "2" }));
        }
    }
}
