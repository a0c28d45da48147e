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
            long number = (int)Site.Scalar("select Number from `User` where UserName=@p0", name);
            Assert.Equal(1L, Site.Scalar("select count(*) from Pass_UserInfo where Pass_Number=@p0", number));
            Assert.Equal(1L, Site.Scalar("select count(*) from Main_UserInfo where UserNumber=@p0", number));

            site.Get("/Reg/Regend.aspx");
            Assert.Contains(name, site.Html);
            site.PostBack("/Reg/Regend.aspx", new(), "IntoPassUserInfo");
            Assert.EndsWith("/PassHome/", site.Location);
            site.Open("/PassHome/");
            Assert.Contains("<span id=\"passUserName\">" + name + "</span>", site.Html);
            Assert.Contains("<span id=\"passUserNumber\">" + number + "</span>", site.Html);
        }

        [Fact]
        public void LoginByNameRedirectsHomeAndAWrongPasswordShowsTheErrorBox()
        {
            var site = new Site();
            string name = Site.NewName("login");
            site.Register(name, "password123", name + "@example.com");

            var other = new Site();
            Assert.False(other.Login(name, "wrongpassword"));
            Assert.Contains("帐号或密码错误", other.Html);
            Assert.True(other.Login(name, "password123"));
            Assert.Equal("/Home/", other.Location);
        }
    }
}
