/*
 * Drives the admin back office through `Site` sessions and checks both the HTML or redirect
 * `Location` each page returns and the database rows read back with `Site.Scalar`. Each test
 * starts fresh sessions and either logs in through the admin form or is made an admin with
 * `NewAdmin`. It then moves through the pages with `Get` and `PostBack`. The login test fixes the
 * order of checks: the captcha first, then the password, then the user level, and level 3 opens
 * the frame set. The list tests bulk-insert rows from the `seq_1_to_1001` sequence table, so the
 * pager has to cover more than 1000 entries before its count is compared with a ceiling of rows
 * over 20.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>Admin back office, part 1: login, frames, users, activation codes, system messages, recharge cards.</summary>
    public class AdminTests
    {
        [Fact]
        public void AdminLoginLetsLevelThreeInAndRefusesOthers()
        {
            // This session only creates the account; the login attempts below each use their own
            // new session.
            var site = new Site();
            string name = Site.NewName("adm");
            // `NewUser` returns the account number, which is used later to raise the user level in
            // the database.
            int number = site.NewUser(name);
            var guess = new Site();
            // A wrong password brings the password message rather than the captcha message, which
            // shows the captcha that `AdminLogin` solved was accepted.
            Assert.Contains("密码错误！", guess.AdminLogin(name, "wrongpassword"));
            // a code is good for one try, and the captcha is checked before the password
            guess.PostBack("/Admin/", new() { ["TextLoginName"] = name, ["TextPWD"] = "password123", ["TextValidate"] = guess.Code }, "ImageButton1");
            Assert.Contains("验证码错误！", guess.Html);
            var user = new Site();
            // The right password and a solved captcha are still refused here, because the account
            // is not yet level 3.
            Assert.Contains("你无权限进行操作", user.AdminLogin(name, "password123"));
            user.Get("/AdminInfo/Index.aspx");
            // The refused login leaves no admin session, so the admin index redirects back to the
            // login page.
            Assert.Equal("/Admin/", user.Location);
            var wrongCode = new Site();
            wrongCode.Get("/Admin/");
            wrongCode.ReadCaptcha();
            // The captcha was read but is answered with "??", and the password is also wrong, yet
            // the captcha message appears, so the captcha is checked before the password.
            wrongCode.PostBack("/Admin/", new() { ["TextLoginName"] = name, ["TextPWD"] = "wrongpassword", ["TextValidate"] = "??" }, "ImageButton1");
            Assert.Contains("验证码错误！", wrongCode.Html);
            var noCode = new Site();
            noCode.Get("/Admin/");
            // Without a `ReadCaptcha` call and with an empty answer, even the right password is
            // refused at the captcha.
            noCode.PostBack("/Admin/", new() { ["TextLoginName"] = name, ["TextPWD"] = "password123", ["TextValidate"] = "" }, "ImageButton1");
            Assert.Contains("验证码错误！", noCode.Html);

            // The account is raised to level 3 directly in the table, and a new session then logs
            // in and is sent to the admin index.
            Site.Scalar("update `User` set Userlevel=3 where Number=@p0", number);
            var admin = new Site();
            Assert.Equal("/AdminInfo/Index.aspx", admin.AdminLogin(name, "password123"));
            admin.Get("/AdminInfo/Index.aspx");
            // The index is a frame set whose two frames load the left menu and the main page.
            Assert.Contains("src=\"/AdminInfo/left.aspx\"", admin.Html);
            Assert.Contains("src=\"/AdminInfo/Main.aspx\"", admin.Html);
            admin.Get("/AdminInfo/left.aspx");
            // Each named page must be linked from the left menu.
            foreach (var page in new[] { "PassInfo_Get", "CDKList", "SystemMsg", "msglist", "CQCardsList", "AllNews", "ColumeManage", "Starlist", "StarBoxList", "BBSlistAll", "PassGamelist" })
                Assert.Contains(page + ".aspx", admin.Html);
            admin.Get("/AdminInfo/Main.aspx");
            // The main frame redirects at once to the user list.
            Assert.Equal("/AdminInfo/PassManager/PassInfo_Get.aspx", admin.Location);
            admin.Get("/AdminInfo/MsgManager/AllUserInfo.aspx");
            // A null `Location` means the page rendered instead of redirecting.
            Assert.Null(admin.Location);
        }

        [Fact]
        public void VisitorsWithoutTheAdminSessionGoToTheLogin()
        {
            // A session that never logged in visits each page, and every one, including
            // `/Reg/daoru.aspx` outside `/AdminInfo`, must redirect to `/Admin/`.
            var site = new Site();
            foreach (var page in new[] { "/AdminInfo/Index.aspx", "/AdminInfo/Top.aspx", "/AdminInfo/left.aspx", "/AdminInfo/PassManager/PassInfo_Get.aspx",
                "/AdminInfo/MsgManager/CDKList.aspx", "/AdminInfo/MsgManager/SystemMsg.aspx", "/AdminInfo/CZManager/CQCardsList.aspx",
                "/AdminInfo/NewsManager/ColumeManage.aspx", "/Reg/daoru.aspx" })
            {
                site.Get(page);
                Assert.Equal("/Admin/", site.Location);
            }
        }

        [Fact]
        public void UsersAreListedSearchedEditedAddedAndDeleted()
        {
            var admin = new Site();
            admin.NewAdmin();
            var other = new Site();
            string name = Site.NewName("lst");
            int number = other.NewUser(name);
            // The row ID differs from the account number: the edit and delete pages take the ID,
            // while `Pass_UserInfo` is keyed by number.
            int id = Convert.ToInt32(Site.Scalar("select ID from `User` where Number=@p0", number));

            // more than 1000 users, 25 of them found by a search: the pager counts them all, and page 2 of the search holds 5
            string tag = Site.NewName("pg");
            // Adds 1001 users at level 1. Sequence values 1 to 25 are named `tag_1` to `tag_25`,
            // the rest `bulk_26` to `bulk_1001`, with numbers 900000001 to 900001001.
            Site.Scalar("insert into `User` (UserName, Number, Userlevel) select concat(if(seq <= 25, @p0, 'bulk'), '_', seq), 900000000 + seq, 1 from seq_1_to_1001", tag);
            admin.Get("/AdminInfo/PassManager/PassInfo_Get.aspx");
            Assert.Matches("<span id=\"countnumber\">\\d+</span>", admin.Html);
            // `(count + 19) / 20` rounds up, for example 1030 users give 1049 / 20 = 52 pages of
            // 20.
            Assert.Equal((Convert.ToInt32(Site.Scalar("select count(*) from `User`")) + 19) / 20, admin.Pages());
            // 25 matches at 20 a page leave 5 rows on page 2.
            Assert.Equal(5, admin.RowsOnPage2AfterSearch("/AdminInfo/PassManager/PassInfo_Get.aspx", tag));
            admin.Get("/AdminInfo/PassManager/PassInfo_Get.aspx");
            // The list is loaded again before posting, so the search is sent from a plain first
            // page, and a search for the unique name yields one row.
            admin.PostBack("/AdminInfo/PassManager/PassInfo_Get.aspx", new() { ["Tb_SelectText"] = name }, "ImageButton1");
            Assert.Single(Regex.Matches(admin.Html, "class=\"row\""));
            Assert.Contains("<td>" + name + "</td>", admin.Html);

            admin.Get("/AdminInfo/PassManager/PassInfo_Admin.aspx?id=" + id);
            // With an id the page edits that user; saving level 2, a new email and a QQ number
            // redirects back to the list.
            admin.PostBack("/AdminInfo/PassManager/PassInfo_Admin.aspx?id=" + id, new() { ["ddlPopedom"] = "2", ["rflEmail"] = "new@example.com", ["rflQQ"] = "12345678" }, button: "btnSubmit");
            Assert.Equal("/AdminInfo/PassManager/PassInfo_Get.aspx", admin.Location);
            // Level and email are stored on `User` by ID, while QQ is stored on `Pass_UserInfo` by
            // account number.
            Assert.Equal(2, Site.Scalar("select Userlevel from `User` where ID=@p0", id));
            Assert.Equal("new@example.com", Site.Scalar("select UserEmail from `User` where ID=@p0", id));
            Assert.Equal("12345678", Site.Scalar("select QQ from Pass_UserInfo where Pass_Number=@p0", number));
            // The edit leaves the password unchanged, so the old one still logs in.
            Assert.True(new Site().Login(name, "password123"));

            string added = Site.NewName("add");
            admin.Get("/AdminInfo/PassManager/PassInfo_Admin.aspx");
            // Without an id the same page adds a user, and an empty QQ field is accepted.
            admin.PostBack("/AdminInfo/PassManager/PassInfo_Admin.aspx", new() { ["rflusername"] = added, ["ddlPopedom"] = "1", ["rflEmail"] = "a@example.com", ["rflQQ"] = "" }, button: "btnSubmit");
            // The success message carries an eight-character initial password, which is captured
            // to log in with.
            string first = Regex.Match(admin.Html, "恭喜注册成功！初始密码：(\\w{8})").Groups[1].Value;
            // A fixed password of 000000 must not work for the new account.
            Assert.False(new Site().Login(added, "000000"));
            var addedSite = new Site();
            Assert.True(addedSite.Login(added, first));
            addedSite.Get("/Home/");
            Assert.Equal(System.Net.HttpStatusCode.OK, addedSite.Status);

            // Opening the list with only an id must not delete anything; the row count stays 1.
            admin.Get("/AdminInfo/PassManager/PassInfo_Get.aspx?id=" + id);
            Assert.Equal(1L, Site.Scalar("select count(*) from `User` where ID=@p0", id));
            // `DeleteFromList` is given the name to find and a link fragment to follow. The
            // trailing `&` stops an id such as 12 from matching a link for 123.
            admin.DeleteFromList("/AdminInfo/PassManager/PassInfo_Get.aspx", name, "PassInfo_Get.aspx?id=" + id + "&");
            Assert.Equal(0L, Site.Scalar("select count(*) from `User` where ID=@p0", id));
        }

        [Fact]
        public void ActivationCodesAreGeneratedListedSearchedShownAndDeleted()
        {
            var admin = new Site();
            admin.NewAdmin();
            var user = new Site();
            int number = user.NewUser(Site.NewName("cdku"));
            admin.Get("/AdminInfo/MsgManager/CDKList.aspx");
            // 51 is one over the limit of 50 per generation, so the count is refused with the
            // limit message.
            admin.PostBack("/AdminInfo/MsgManager/CDKList.aspx", new() { ["tb_CKDnumber"] = "51" }, button: "bt_CountAddCKD");
            Assert.Contains("每次最多只能生成50个激活码！", admin.Html);
            admin.PostBack("/AdminInfo/MsgManager/CDKList.aspx", new() { ["tb_CKDnumber"] = "3" }, button: "bt_CountAddCKD");
            Assert.Contains("成功生成了3条激活码！", admin.Html);
            // At least the three new codes appear; earlier codes may also be listed.
            var codes = Regex.Matches(admin.Html, "SystemCDK.aspx\\?starid=(\\d+)\">([^<]+)</a>");
            Assert.True(codes.Count >= 3);
            string id = codes[0].Groups[1].Value, code = codes[0].Groups[2].Value;
            // The first code is marked used by the test user, so the used counter, the state text
            // and the user field all have values to show.
            Site.Scalar("update CDK set used=1, UserNumber=@p0 where ID=@p1", number, id);

            // Searching for the exact code returns one row.
            admin.PostBack("/AdminInfo/MsgManager/CDKList.aspx", new() { ["Tb_SelectText"] = code }, "ImageButton1");
            Assert.Single(Regex.Matches(admin.Html, "class=\"row\""));
            admin.Get("/AdminInfo/MsgManager/CDKList.aspx");
            Assert.Matches("<span id=\"cdkUsed\">[1-9]\\d*</span>", admin.Html);
            admin.Get("/AdminInfo/MsgManager/SystemCDK.aspx?starid=" + id);
            Assert.Contains("value=\"" + code + "\"", admin.Html);
            Assert.Contains("<span id=\"cdkState\">激活</span>", admin.Html);
            // The user span must not be empty, because the code now belongs to a user.
            Assert.DoesNotContain("<span id=\"cdkUser\"></span>", admin.Html);
            admin.DeleteFromList("/AdminInfo/MsgManager/CDKList.aspx", code, "CDKList.aspx?starid=" + id + "&");
            Assert.Equal(0L, Site.Scalar("select count(*) from CDK where ID=@p0", id));
        }

        [Fact]
        public void SystemMessagesReachEveryUserAndAreListedAndDeleted()
        {
            var admin = new Site();
            admin.NewAdmin();
            var user = new Site();
            user.NewUser(Site.NewName("sys"));
            // A six-character text followed by the first six hex digits of a new Guid, so this
            // run's message can be found on its own.
            string text = "系统维护通知" + Guid.NewGuid().ToString("N").Substring(0, 6);
            admin.Get("/AdminInfo/MsgManager/SystemMsg.aspx");
            admin.PostBack("/AdminInfo/MsgManager/SystemMsg.aspx", new() { ["tb_systemMsg"] = text }, button: "btnSubmit");
            Assert.Contains("全部发送完成！", admin.Html);
            // `Type=2` lists the user's system messages, where the sent text must appear.
            user.Get("/Home/MsgList.aspx?Type=2");

            Assert.Contains(text, user.Html);

            admin.Get("/AdminInfo/MsgManager/msglist.aspx");
            Assert.Contains(text, admin.Html);
            Assert.Contains("<span id=\"AspNetPager1\">", admin.Html);
            // The search by text only reads; the rows still exist afterwards.
            admin.Get("/AdminInfo/MsgManager/msglist.aspx?str=" + Uri.EscapeDataString(text));
            Assert.NotEqual(0L, Site.Scalar("select count(*) from Msg where MsgText=@p0", text));
            // The delete link is found by the six hex digits after the fixed text, followed by
            // `&`, and following it removes every row with that text.
            admin.Get(admin.Link(text.Substring(6) + "&"));
            Assert.Contains("删除成功，成功删除了此类消息！", admin.Html);
            Assert.Equal(0L, Site.Scalar("select count(*) from Msg where MsgText=@p0", text));

            // the list pages by 20
            Site.Scalar("insert into Msg (TooNumber, MsgType, MsgText) select 0, 2, concat('分页消息', seq) from seq_1_to_21");
            admin.Get("/AdminInfo/MsgManager/msglist.aspx");
            Assert.Equal(20, Regex.Matches(admin.Html, "class=\"row\"").Count);
        }

        [Fact]
        public void RechargeCardsAreGeneratedSearchedAndDeleted()
        {
            var admin = new Site();
            admin.NewAdmin();
            admin.Get("/AdminInfo/CZManager/CQCardsList.aspx");
            // Asks for three cards with a face value of 50.
            admin.PostBack("/AdminInfo/CZManager/CQCardsList.aspx", new() { ["tb_CKDnumber"] = "3", ["ddl_menoy"] = "50" }, button: "bt_CountAddCKD");
            Assert.Contains("面值为50", admin.Html);
            // Three rows, three distinct card IDs, and 11 as the shortest password length are all
            // checked for the value-50 cards.
            Assert.Equal(3L, Site.Scalar("select count(*) from QCCard where CardMoney=50"));
            Assert.Equal(3L, Site.Scalar("select count(distinct CardID) from QCCard where CardMoney=50"));
            Assert.Equal(11L, Site.Scalar("select min(length(CardPWD)) from QCCard where CardMoney=50"));
            // The largest `CardID` is used as the search term.
            var card = Site.Scalar("select max(CardID) from QCCard").ToString();
            admin.Get("/AdminInfo/CZManager/CQCardsList.aspx");
            admin.PostBack("/AdminInfo/CZManager/CQCardsList.aspx", new() { ["Tb_SelectText"] = card }, "ImageButton1");
            Assert.Contains("<td>" + card + "</td>", admin.Html);
            var id = Site.Scalar("select ID from QCCard where CardID=@p0", card);
            // The delete link is matched with a trailing `&`, so a longer id sharing the same
            // leading digits is not followed.
            admin.Get(admin.Link("CQCardsList.aspx?starid=" + id + "&"));
            Assert.Equal(0L, Site.Scalar("select count(*) from QCCard where ID=@p0", id));

            // more than 1000 cards, 25 of them found by a search: the pager counts them all, and page 2 of the search holds 5
            Site.Scalar("insert into QCCard (CardID, CardPWD) select if(seq <= 25, 777000 + seq, seq), 'x' from seq_1_to_1001");
            admin.Get("/AdminInfo/CZManager/CQCardsList.aspx");
            Assert.Equal((Convert.ToInt32(Site.Scalar("select count(*) from QCCard")) + 19) / 20, admin.Pages());
            // Those 25 matches at 20 a page leave 5 on page 2.
            Assert.Equal(5, admin.RowsOnPage2AfterSearch("/AdminInfo/CZManager/CQCardsList.aspx", "7770"));
        }
    }
}
