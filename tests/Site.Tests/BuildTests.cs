using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    [Collection("Site")]
    public class BuildTests
    {
        readonly SiteFixture site;
        public BuildTests(SiteFixture site) { this.site = site; }

        [Fact]
        public async Task RecruitmentAdminServesAMailTemplateThroughTheHost()
        {
            var b = await SignInTests.SignIn(site);
            string html = await b.Get(site.AdminUrl + "EmailTemplate/CompanyEmailTemplate4.aspx");
            Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
            Assert.Contains("${Url}", html);
            Assert.Contains("${Link}", html);
            Assert.Contains("${href}", html);
        }
    }
}
