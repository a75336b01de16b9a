using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// Same collection as the partner tests, so both share the single site instance.
    /// </summary>
    [Collection("Site")]
    public class SignInTests
    {
        readonly SiteFixture site;
        public SignInTests(SiteFixture site) { this.site = site; }

        /// <summary>Signs in at AdminLogin.aspx; the seeded senior admin unless told otherwise.</summary>
        public static async Task<Browser> SignIn(SiteFixture site, string email = "admin@example.com", string password = "admin")
        {
            var b = new Browser();
            await b.Get(site.AdminUrl + "AdminLogin.aspx");
            await b.Click("btnEmployerLogin", ("txtEmail", email), ("txtPassword", password));
            return b;
        }

        [Fact]
        public async Task SeniorAdminLandsOnTheStartPageWithTheFullMenu()
        {
            var b = new Browser();
            await b.Get(site.AdminUrl);
            Assert.EndsWith("/Admin/AdminLogin.aspx", b.Url.AbsolutePath);
            await b.Click("btnEmployerLogin", ("txtEmail", "admin@example.com"), ("txtPassword", "admin"));
            Assert.Equal("/Admin/", b.Url.AbsolutePath);
            Assert.Contains("Search &amp; Create", b.Html);
            Assert.Contains("href=\"/Admin/CompanyRegistration/BrowseCompany.aspx\"", b.Html);
        }

        [Fact]
        public async Task WrongPasswordAndNonAdminAreRefusedWithoutTicket()
        {
            // Passwords are stored as SHA2-256 of the text. IGNORE skips a row that would
            // duplicate a unique key, so the insert does not fail if the row exists.
            site.Sql("Admin", "INSERT IGNORE INTO CompanyUsers (emailAddress, password, isAdmin) VALUES ('user@example.com', SHA2('user', 256), 0)");
            foreach (var (email, password) in new[] { ("admin@example.com", "wrong"), ("user@example.com", "user") })
            {
                var b = await SignIn(site, email, password);
                Assert.EndsWith("/Admin/AdminLogin.aspx", b.Url.AbsolutePath);
                Assert.Contains("The e-mail address or password is not right.", b.Html);
                // A refused sign-in must not leave the .ADMINAUTH ticket behind.
                Assert.DoesNotContain(b.Cookies.GetAllCookies(), c => c.Name == ".ADMINAUTH");
            }
        }

        [Fact]
        public async Task EmptyFieldsAreRefusedByTheValidators()
        {
            var b = await SignIn(site, "", "");
            Assert.EndsWith("/Admin/AdminLogin.aspx", b.Url.AbsolutePath);
            Assert.Matches("id=\"requiredEmailValidator\" style=\"color:Red;\"", b.Html);
            // Only the required-field validator shows; the custom login check stays hidden.
            Assert.Matches("id=\"customLoginValidator\" style=\"display:none;", b.Html);
            Assert.DoesNotContain(b.Cookies.GetAllCookies(), c => c.Name == ".ADMINAUTH");
        }

        [Fact]
        public async Task TypeZeroAdminReachesAdminIndexWithTheLiteMenu()
        {
            // An admin with adminUserType 0 lands on AdminIndex.aspx, not the start page.
            site.Sql("Admin", "INSERT IGNORE INTO CompanyUsers (emailAddress, password, isAdmin, adminUserType) VALUES ('lite@example.com', SHA2('lite', 256), 1, 0)");
            var b = await SignIn(site, "lite@example.com", "lite");
            Assert.EndsWith("/Admin/AdminIndex.aspx", b.Url.AbsolutePath);
            Assert.Contains("Browse companies", b.Html);
            Assert.DoesNotContain("Search &amp; Create", b.Html);
        }

        [Fact]
        public async Task AfterLogoutAProtectedPageSendsToSignIn()
        {
            var b = await SignIn(site);
            await b.Get(site.AdminUrl + "Logout.aspx");
            Assert.Contains("You are signed out.", b.Html);
            await b.Get(site.AdminUrl + "Default.aspx");
            Assert.EndsWith("/Admin/AdminLogin.aspx", b.Url.AbsolutePath);
        }

        [Fact]
        public async Task UnhandledErrorIsMailedToSupport()
        {
            // The ticket outlives a lost session: the start page still opens, the staged-entries
            // page then reads the missing admin user.
            var b = await SignIn(site);
            // Expiring only the session cookie keeps the .ADMINAUTH ticket, so the user still
            // counts as signed in.
            foreach (var c in b.Cookies.GetAllCookies().Where(c => c.Name == "AdminSessionId")) c.Expired = true;
            await b.Get(site.AdminUrl + "Default.aspx");
            Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
            await b.Get(site.AdminUrl + "JobMatrix/BrowseTempJALROFEN.aspx");
            Assert.Equal(System.Net.HttpStatusCode.InternalServerError, b.Status);
            // Single requires exactly one mailed error containing NullReferenceException. Mails
            // are written as files under MailDir.
            var mail = Directory.GetFiles(site.MailDir).Select(File.ReadAllText).Single(m => m.Contains("NullReferenceException"));
            Assert.Contains("Admin - Application_Error", mail);
        }
    }
}
