/*
 * Tests the passport area: registration, login by name or by account number, logout, password
 * change, profile and avatar, recharge order, game pages, the find page and the registration ajax
 * check. Each test registers or creates its own user with a fresh name. It then checks redirect
 * targets, spans in the HTML and the rows in the user tables. The two namespace blocks each hold
 * one test class.
 */
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class PassportTests
    {
        [Fact]
        public void RegisterStoresTheUserAndEntersThePassportCentre()
        {
            var site = new Site();
            string name = Site.NewName("reg");
            site.Register(name, "password123", name + "@example.com");
            // `Number` is read as an int, then widened to long for the later queries and span
            // text.
            long number = (int)Site.Scalar("select Number from `User` where UserName=@p0", name);
            // Registration also makes one row in each of the two profile tables, keyed by the
            // account number.
            Assert.Equal(1L, Site.Scalar("select count(*) from Pass_UserInfo where Pass_Number=@p0", number));
            Assert.Equal(1L, Site.Scalar("select count(*) from Main_UserInfo where UserNumber=@p0", number));

            site.Get("/Reg/Regend.aspx");
            Assert.Contains(name, site.Html);
            // The end page's button leads to the passport home, where the name and number spans
            // must match.
            site.PostBack("/Reg/Regend.aspx", new(), "IntoPassUserInfo");
            Assert.EndsWith("/PassHome/", site.Location);
            site.Open("/PassHome/");
            Assert.Contains("<span id=\"passUserName\">" + name + "</span>", site.Html);
            Assert.Contains("<span id=\"passUserNumber\">" + number + "</span>", site.Html);

            // a solved code registers once, a form sent without one is refused, and the end page opened without registering sends to the registration
            string again = Site.NewName("reg");
            site.Get("/Reg/Default.aspx");
            site.PostBack("/Reg/Default.aspx", new() { ["TB_UserName"] = again, ["PWD"] = "password123", ["SurePwd"] = "password123", ["Email"] = again + "@example.com", ["Tb_Validate"] = site.Code, ["CB_xieyi"] = "on" }, "Bt_tj");
            // The earlier code is refused, and no user is stored with the second name.
            Assert.Contains("验证码错误", site.Html);
            var direct = new Site();
            direct.Get("/Reg/Default.aspx");
            direct.PostBack("/Reg/Default.aspx", new() { ["TB_UserName"] = again, ["PWD"] = "password123", ["SurePwd"] = "password123", ["Email"] = again + "@example.com", ["Tb_Validate"] = "", ["CB_xieyi"] = "on" }, "Bt_tj");
            Assert.Contains("验证码错误", direct.Html);
            Assert.Equal(0L, Site.Scalar("select count(*) from `User` where UserName=@p0", again));
            direct.Get("/Reg/Regend.aspx");
            // A session that never registered is sent from the end page back to the registration
            // form.
            Assert.Equal("/Reg/Default.aspx", direct.Location);
        }

        [Fact]
        public void LoginByNameRedirectsHomeAndAWrongPasswordShowsTheErrorBox()
        {
            var site = new Site();
            string name = Site.NewName("login");
            site.Register(name, "password123", name + "@example.com");

            var other = new Site();
            // The wrong password shows the error text and returns false; the right one then logs
            // in and lands on `/Home/`.
            Assert.False(other.Login(name, "wrongpassword"));
            Assert.Contains("帐号或密码错误", other.Html);
            Assert.True(other.Login(name, "password123"));
            Assert.Equal("/Home/", other.Location);
        }
    }
}

namespace Tests
{
    public class PassportCentreTests
    {
        [Fact]
        public void LoginByAccountNumberAndAnUnknownNumberShowsTheErrorBox()
        {
            var site = new Site();
            string name = Site.NewName("num");
            site.Register(name, "password123", name + "@example.com");
            var number = Site.Scalar("select Number from `User` where UserName=@p0", name).ToString();

            var other = new Site();
            // The account number works as the login name.
            Assert.True(other.Login(number, "password123"));
            Assert.Equal("/Home/", other.Location);
            var third = new Site();
            // An unknown number gets the same error text as a wrong password.
            Assert.False(third.Login("99999999", "password123"));
            Assert.Contains("帐号或密码错误", third.Html);
        }

        [Fact]
        public void LogoutClearsTheSession()
        {
            var site = new Site();
            site.NewUser(Site.NewName("out"));
            site.Open("/PassHome/Default.aspx");
            Assert.Contains("passUserName", site.Html);
            site.Get("/PassHome/Cancle.aspx");
            // The logout page links back to the passport home, which then redirects to the login
            // page.
            Assert.Contains("/PassHome/Default.aspx", site.Html);
            site.Get("/PassHome/Default.aspx");
            Assert.Equal("/Login/", site.Location);
        }

        [Fact]
        public void ChangePasswordRefusesAWrongOldOneAndTheNewOneLogsIn()
        {
            var site = new Site();
            string name = Site.NewName("pwd");
            site.NewUser(name);
            site.Get("/PassHome/M_PWD.aspx");
            // A wrong old password is refused with its message.
            site.PostBack("/PassHome/M_PWD.aspx", new() { ["Tb_OldPWD"] = "notmypassword", ["Tb_NewPwd"] = "newpass456", ["Tb_QrNewPwd"] = "newpass456" }, "ImageButton1");
            Assert.Contains("旧密码输入错误！", site.Html);
            // With the right old password the change saves and redirects to the passport home.
            site.PostBack("/PassHome/M_PWD.aspx", new() { ["Tb_OldPWD"] = "password123", ["Tb_NewPwd"] = "newpass456", ["Tb_QrNewPwd"] = "newpass456" }, "ImageButton1");
            Assert.Equal("/PassHome/", site.Location);

            Assert.False(new Site().Login(name, "password123"));
            // Only the new password logs in afterwards.
            Assert.True(new Site().Login(name, "newpass456"));
        }

        [Fact]
        public void ProfileSaveAndAvatarUploadKeepEachOther()
        {
            var site = new Site();
            int number = site.NewUser(Site.NewName("prof"));
            site.Get("/PassHome/M_UserInfo.aspx");
            // Saving nickname, QQ number and sex redirects to the passport default page.
            site.PostBack("/PassHome/M_UserInfo.aspx", new() { ["Tb_NiCheng"] = "小明", ["Tb_QQ"] = "123456", ["RadioButtonList1"] = "女" }, "ImageButton1");
            Assert.Equal("/PassHome/Default.aspx", site.Location);

            site.Get("/PassHome/M_UserInfo.aspx");
            Assert.Contains("小明", site.Html);
            // The avatar is posted with no profile fields, and the checks below show the saved
            // nickname, QQ and sex survive it.
            site.PostBack("/PassHome/M_UserInfo.aspx", new(), button: "Button1", upload: ("FileUpload_Img", "me.png", Site.Png));
            Assert.Contains("上传图片成功", site.Html);

            var img = (string)Site.Scalar("select Head_Img from Pass_UserInfo where Pass_Number=@p0", number);
            // The avatar is stored as a thumbnail path, and the passport home shows it.
            Assert.StartsWith("/UploadImg/Tumh/th_", img);
            Assert.Equal("小明", Site.Scalar("select Pass_Name from Pass_UserInfo where Pass_Number=@p0", number));
            Assert.Equal("123456", Site.Scalar("select QQ from Pass_UserInfo where Pass_Number=@p0", number));
            Assert.Equal("女", Site.Scalar("select Sex from Pass_UserInfo where Pass_Number=@p0", number));
            site.Open("/PassHome/");
            Assert.Contains(img, site.Html);
            site.Get(img);
            // A PNG file starts with one byte and then "PNG", so the served image is checked at
            // offsets 1 to 3.
            Assert.Equal("PNG", site.Html.Substring(1, 3));
        }

        [Fact]
        public void RechargeOrderIsHandedToTheConfirmationPage()
        {
            var site = new Site();
            site.NewUser(Site.NewName("cz"));
            site.Get("/PassHome/CZorder.aspx");
            Assert.Contains("请选择", site.Html);
            // The chosen server and amount must reach the confirmation page's spans.
            site.PostBack("/PassHome/CZorder.aspx", new() { ["ddl_fwq"] = "窝窝世界二区", ["ddl_money"] = "50" }, "ImageButton1");
            Assert.Equal("/PassHome/CZorderLast.aspx", site.Location);
            site.Get("/PassHome/CZorderLast.aspx");
            Assert.Contains("<span id=\"czServer\">窝窝世界二区</span>", site.Html);
            Assert.Contains("<span id=\"czMoney\">50</span>", site.Html);
        }

        [Fact]
        public void GamePagesOpenForAUserAndSendOthersToLogin()
        {
            var guest = new Site();
            var user = new Site();
            user.NewUser(Site.NewName("games"));
            foreach (var page in new[] { "/PassHome/C_MainGames.aspx", "/PassHome/bralenia.aspx" })
            {
                // A guest is redirected to the login page, while the logged-in user sees the page
                // rendered.
                guest.Get(page);
                Assert.Equal("/Login/", guest.Location);
                user.Get(page);
                Assert.Null(user.Location);
                Assert.Contains("窝窝世界", user.Html);
            }
        }

        [Fact]
        public void FindPageOpensWithItsTwoFields()
        {
            var site = new Site();
            site.Get("/Login/Find.aspx");
            site.PostBack("/Login/Find.aspx", new() { ["Tb_Username"] = "someone", ["Tb_Email"] = "" }, "ImageButton2");
            // Posting with an empty email keeps the find page open with its email field.
            Assert.Null(site.Location);
            Assert.Contains("Tb_Email", site.Html);
        }

        [Fact]
        public void RegistrationChecksNameAndEmailThroughTheHandler()
        {
            var site = new Site();
            string name = Site.NewName("ajax");
            site.Register(name, "password123", name + "@example.com");
            var check = new Site();
            check.Get("/Reg/Default.aspx");
            Assert.Contains("/AjaxValidate/RegAjaxValidate.ashx", check.Html);
            // Posts `ac` as the field kind and `k` as the value. A taken name or email comes back
            // as sent, and a free one comes back empty.
            string Ask(string ac, string k) => check.Post("/AjaxValidate/RegAjaxValidate.ashx", new Dictionary<string, string> { ["ac"] = ac, ["k"] = k });
            Assert.Equal(name, Ask("user", name));
            Assert.Equal(name + "@example.com", Ask("email", name + "@example.com"));
            // The name with an added "x" is not registered, so the reply is empty.
            Assert.Equal("", Ask("user", name + "x"));
        }
    }
}
