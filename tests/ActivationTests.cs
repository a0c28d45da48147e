/*
 * Checks that activation codes end up bound to exactly one account and that players can be
 * imported as site users. Each test seeds rows straight into the database through Site.Scalar. It
 * then drives the pages as a browser would, with each PostBack following a Get of the same page.
 * It checks both what the page shows and what the CDK, User or player tables hold afterwards. The
 * activation tests also bring in a second user with the spent code, to show a bound code stays
 * with its first owner.
 */
using System;
using Xunit;

namespace Tests
{
    /// <summary>Activation with a code through the game server stand-in, and the player import.</summary>
    public class ActivationTests
    {
        /// <summary>
        /// Writes an unused code straight into CDK and returns it. The code is the first eight hex
        /// digits of a new GUID, upper-cased, so codes from separate tests and runs do not clash in
        /// practice.
        /// </summary>
        static string NewCode()
        {
            string code = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            Site.Scalar("insert into CDK (CDKPWD) values (@p0)", code);
            return code;
        }

        /// <summary>
        /// A bound code has used set to 1 and UserNumber set to the owner's number. The tests also
        /// call this after a refused attempt, to show that the refusal changed neither column.
        /// </summary>
        static void AssertBound(string code, int number)
        {
            Assert.Equal(1, Site.Scalar("select used from CDK where CDKPWD=@p0", code));
            Assert.Equal(number, Site.Scalar("select UserNumber from CDK where CDKPWD=@p0", code));
        }

        [Fact]
        public void PassportActivationBindsTheCodeAndRefusesASecondOneAndAWrongOne()
        {
            var site = new Site();
            int number = site.NewUser(Site.NewName("jh"));
            string code = NewCode();
            site.Get("/PassHome/Jhwowo.aspx");
            // The code is posted as if ImageButton1 were clicked. Success shows as a redirect to
            // the PassHome root, read from Location, not as a message.
            site.PostBack("/PassHome/Jhwowo.aspx", new() { ["Pass_JHM"] = code }, "ImageButton1");
            Assert.Equal("/PassHome/", site.Location);
            AssertBound(code, number);
            site.Open("/PassHome/");
            Assert.Contains("已激活", site.Html);

            site.Get("/PassHome/Jhwowo.aspx");
            // A second, fresh code for the already active account gets the already-activated
            // message. A made-up code gets the wrong-code message, so the two refusals are told
            // apart.
            site.PostBack("/PassHome/Jhwowo.aspx", new() { ["Pass_JHM"] = NewCode() }, "ImageButton1");
            Assert.Contains("此帐号已被激活，不需要再次激活！", site.Html);
            site.PostBack("/PassHome/Jhwowo.aspx", new() { ["Pass_JHM"] = "NOSUCHCODE" }, "ImageButton1");
            Assert.Contains("激活码有误！", site.Html);

            // a used code is refused to the next user
            var next = new Site();
            next.NewUser(Site.NewName("jhn"));
            next.Get("/PassHome/Jhwowo.aspx");
            // A logged-in user other than the owner sends the spent code and gets the wrong-code
            // message, while the binding to the first number stays.
            next.PostBack("/PassHome/Jhwowo.aspx", new() { ["Pass_JHM"] = code }, "ImageButton1");
            Assert.Contains("激活码有误！", next.Html);
            AssertBound(code, number);

            // names that hold a reserved character of a form reach the game server whole: two such names are two players
            var admin = new Site();
            admin.NewAdmin();
            string tag = Site.NewName("r");
            // Both names share the prefix tag and differ only after the &. Each activation must
            // still redirect to the PassHome root, which happens only if the two names count as
            // separate players.
            foreach (var name in new[] { tag + "&a=1", tag + "&b=2" })
            {
                admin.Get("/AdminInfo/PassManager/PassInfo_Admin.aspx");
                admin.PostBack("/AdminInfo/PassManager/PassInfo_Admin.aspx", new() { ["rflusername"] = name, ["ddlPopedom"] = "1", ["rflEmail"] = "r@example.com", ["rflQQ"] = "" }, button: "btnSubmit");
                var user = new Site();
                // After creating the account, the admin page shows its initial password after
                // 初始密码：. The eight word characters captured here are that password, and Login must
                // succeed with it.
                Assert.True(user.Login(name, System.Text.RegularExpressions.Regex.Match(admin.Html, "初始密码：(\\w{8})").Groups[1].Value));
                user.Get("/PassHome/Jhwowo.aspx");
                user.PostBack("/PassHome/Jhwowo.aspx", new() { ["Pass_JHM"] = NewCode() }, "ImageButton1");
                Assert.Equal("/PassHome/", user.Location);
            }
        }

        [Fact]
        public void ActivationWithNameAndPasswordGoesToTheGameSiteAndAWrongCodeIsRefused()
        {
            var site = new Site();
            string name = Site.NewName("jhd");
            int number = site.NewUser(name);
            string code = NewCode();
            site.Get("/JH/Default.aspx");
            // The wrong code is posted before the real one on the same form, so the real code is
            // still unused when it is sent.
            site.PostBack("/JH/Default.aspx", new() { ["tb_user"] = name, ["tb_pwd"] = "password123", ["tb_jhm"] = "NOSUCHCODE" }, "bt_jh");
            Assert.Contains("激活码有误！", site.Html);
            site.PostBack("/JH/Default.aspx", new() { ["tb_user"] = name, ["tb_pwd"] = "password123", ["tb_jhm"] = code }, "bt_jh");
            Assert.Contains("激活成功！", site.Html);
            // This page answers success with a script that sends the browser to /bralenia/, not
            // with a redirect header, so the test looks in the HTML.
            Assert.Contains("location.href='/bralenia/'", site.Html);
            AssertBound(code, number);

            var next = new Site();
            string nextName = Site.NewName("jhn");
            next.NewUser(nextName);
            next.Get("/JH/Default.aspx");
            next.PostBack("/JH/Default.aspx", new() { ["tb_user"] = nextName, ["tb_pwd"] = "password123", ["tb_jhm"] = code }, "bt_jh");
            Assert.Contains("激活码有误！", next.Html);
            AssertBound(code, number);
        }

        [Fact]
        public void ActivationWithNameOnlyBindsTheCode()
        {
            var site = new Site();
            string name = Site.NewName("jhw");
            int number = site.NewUser(name);
            string code = NewCode();
            // a visitor who has not logged in is sent to log in, before anything reaches the game server
            var visitor = new Site();
            visitor.Get("/JH/jhwowo.aspx");
            visitor.PostBack("/JH/jhwowo.aspx", new() { ["tb_user"] = name, ["tb_jhm"] = code }, "ImageButton1");
            // A visitor with no login is redirected to /Login/, and used stays 0, so the anonymous
            // post bound nothing.
            Assert.Equal("/Login/", visitor.Location);
            Assert.Equal(0, Site.Scalar("select used from CDK where CDKPWD=@p0", code));

            // The same form posted from the owner's logged-in session succeeds and binds the code
            // to that owner's number.
            site.Get("/JH/jhwowo.aspx");
            site.PostBack("/JH/jhwowo.aspx", new() { ["tb_user"] = name, ["tb_jhm"] = code }, "ImageButton1");
            Assert.Contains("激活成功！", site.Html);
            AssertBound(code, number);

            var next = new Site();
            string nextName = Site.NewName("jhn");
            next.NewUser(nextName);
            next.Get("/JH/jhwowo.aspx");
            next.PostBack("/JH/jhwowo.aspx", new() { ["tb_user"] = nextName, ["tb_jhm"] = code }, "ImageButton1");
            Assert.Contains("激活码有误！", next.Html);
            AssertBound(code, number);
        }

        [Fact]
        public void ImportCreatesAUserWhoCanLogInAndRefusesATakenName()
        {
            string name = Site.NewName("imp");
            // The player row keeps its password as the lower-case hex MD5 of the text, so
            // secret123 is stored as that 32-digit string.
            string md5 = Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes("secret123"))).ToLower();
            Site.Scalar("insert into player (name, pwd, email) values (@p0, @p1, @p2)", name, md5, name + "@example.com");
            var site = new Site();
            // The import address carries the name and hashed password in its query. Without an
            // admin login it redirects to /Admin/ and creates no User row.
            site.Get("/Reg/daoru.aspx?name=" + name + "&pwd=" + md5 + "&delid=1");
            Assert.Equal("/Admin/", site.Location);
            Assert.Equal(0L, Site.Scalar("select count(*) from `User` where UserName=@p0", name));
            site.NewAdmin();
            site.Get("/Reg/daoru.aspx");
            // After the admin login, the link picked is the one whose query starts with this name
            // followed by &. The & keeps a longer name with the same prefix from matching.
            var link = site.Link("/Reg/daoru.aspx?name=" + name + "&");
            site.Get(link);
            // Following the link moves the player: the player row goes, a User row joined to
            // Main_UserInfo by Number appears, and the plain password logs in, so the MD5 was
            // carried over.
            Assert.Equal(0L, Site.Scalar("select count(*) from player where name=@p0", name));
            Assert.Equal(1L, Site.Scalar("select count(*) from Main_UserInfo m join `User` u on u.Number=m.UserNumber where u.UserName=@p0", name));
            Assert.True(new Site().Login(name, "secret123"));

            // Following the same link again is refused with 数据已存在 (data already exists), since the
            // name is now taken in User.
            site.Get(link);
            Assert.Contains("数据已存在！", site.Html);
        }
    }
}
