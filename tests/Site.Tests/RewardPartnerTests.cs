/*
 * End-to-end tests for the reward partner and currency admin pages. Each test seeds rows through
 * SQL as Admin, signs in, drives the pages through the Browser helper by following menu links and
 * posting forms, then checks both the returned HTML and the database. Partners seeded by one test
 * stay in the shared site, so the tests filter the grid by name instead of relying on an empty
 * table.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    [Collection("Site")]
    public class RewardPartnerTests
    {
        /// <summary>
        /// Prefixes of the posted control names for the browse module (M) and the partner form (P);
        /// each field name is a prefix plus the control id.
        /// </summary>
        const string M = "moduleBrowseCompany$", P = "RewardPartner1$";
        readonly SiteFixture site;
        public RewardPartnerTests(SiteFixture site) { this.site = site; }

        object Sql(string sql, int sid) => site.Sql("Admin", sql, ("@sid", sid));

        /// <summary>
        /// Inserts a partner with fixed contact details, currency 1, ratio 2.5 and symbol PTS. The
        /// same batch returns the new sid through LAST_INSERT_ID.
        /// </summary>
        int AddPartner(string name) => Convert.ToInt32(site.Sql("Admin",
            "INSERT INTO RewardPartner (providerName, contactPersonName, contactPersonEmail, currencyOfPoint, ratio, pointSymbol) " +
            "VALUES (@n, 'Ann Lee', 'ann@partner.example', 1, 2.5, 'PTS'); SELECT LAST_INSERT_ID()", ("@n", name)));

        /// <summary>
        /// Returns the href of the first link whose text is the given text, bold or plain. It
        /// returns an empty string when no link matches.
        /// </summary>
        static string Href(string html, string text) =>
            Regex.Match(html, "href=\"([^\"]*)\">(<b>)?" + Regex.Escape(text) + "<").Groups[1].Value;

        /// <summary>A name inside the grid row that shows the given text.</summary>
        static string InRow(string html, string text, string pattern) =>
            Regex.Match(html, Regex.Escape(text) + "</(a|span)>.*?" + pattern, RegexOptions.Singleline).Groups[2].Value;

        /// <summary>Signs in, opens the partner list from the menu and filters it to the one name.</summary>
        async Task<Browser> Browse(string name)
        {
            // Navigation starts from the signed-in page's menu link so the grid is reached the
            // same way a user would reach it.
            var b = await SignInTests.SignIn(site);
            await b.Get(Href(b.Html, "Browse partners"));
            // Filters the grid on providerName with "=", so rows left by other tests drop out.
            await b.Click(M + "FilterButton", (M + "FilterColumnsList", "[providerName]"), (M + "FilterOperaterList", "="), (M + "FilterStrTextBox", name));
            return b;
        }

        /// <summary>
        /// A complete, valid registration form. Description and disclaimer are posted empty on
        /// purpose.
        /// </summary>
        static (string, string)[] Partner(string name) => new[] {
            (P + "txtProviderName", name), (P + "txtContactName", "Ann Lee"), (P + "txtContactEmail", "ann@partner.example"),
            (P + "txtContactPhoneNo", "555 0100"), (P + "txtPrimaryColor", "#336699"), (P + "cmbCurrency", "1"),
            (P + "txtRatio", "2.5"), (P + "txtPointSymbol", "PTS"), (P + "cmbStatus", "true"),
            (P + "txtProgramDescription", ""), (P + "txtDisclaimer", "") };

        [Fact]
        public async Task BrowseFiltersAndTicksAPartnerDeletedAndRestored()
        {
            int sid = AddPartner("Tick Partner");
            AddPartner("Other Partner");
            var b = await Browse("Tick Partner");
            Assert.Contains(">Tick Partner</a>", b.Html);
            Assert.DoesNotContain(">Other Partner</a>", b.Html);

            // InRow's own pattern has a first group (a|span), so the caller's first group is
            // returned as group 2: here, the name of that row's isDeleted checkbox. Posting "on"
            // ticks it.
            await b.Click("btnDelete", (InRow(b.Html, "Tick Partner", "name=\"([^\"]*isDeleted)\""), "on"));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT isDeleted FROM RewardPartner WHERE sid = @sid", sid)));
            Assert.DoesNotContain(">Tick Partner</a>", b.Html);

            // Column [isDeleted] and "=" are the defaults; untick the box to restore.
            await b.Click(M + "FilterButton", (M + "FilterStrTextBox", "true"));
            // After refiltering to deleted rows, posting an empty value unticks the box and
            // restores the partner.
            await b.Click("btnDelete", (InRow(b.Html, "Tick Partner", "name=\"([^\"]*isDeleted)\""), ""));
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT isDeleted FROM RewardPartner WHERE sid = @sid", sid)));
            Assert.Contains(">Tick Partner</a>", b.Html);

            // the next page keeps the filter (20 rows a page)
            for (int i = 1; i <= 21; i++) AddPartner($"Pg {i:00}");
            // Reloading the page clears the earlier filter before the Like filter is applied.
            await b.Get(b.Url.AbsoluteUri);
            // "Pg %" matches the 21 seeded rows. At 20 rows a page, page two holds exactly one
            // row.
            await b.Click(M + "FilterButton", (M + "FilterColumnsList", "[providerName]"), (M + "FilterOperaterList", " Like "), (M + "FilterStrTextBox", "Pg %"));
            // Finds the pager link labelled 2 and posts back to its target. Quotes may be raw or
            // encoded as &#39;.
            await b.PostBack(Regex.Match(b.Html, @"__doPostBack\((?:'|&#39;)([^'&]*)(?:'|&#39;),(?:'|&#39;)(?:'|&#39;)\)"">2<").Groups[1].Value);
            // The names on page two are read from the RSid links. The check proves that paging
            // kept the filter.
            Assert.Equal("Pg 21", string.Join(",", Regex.Matches(b.Html, "RSid=\\d+\">([^<]*)<").Select(m => m.Groups[1].Value)));
        }

        [Fact]
        public async Task RegisterLeadsToImageUploadAndEditSavesChanges()
        {
            var b = await SignInTests.SignIn(site);
            await b.Get(Href(b.Html, "Browse partners"));
            await b.Get(Href(b.Html, "New partner"));
            // A successful registration goes straight to the logo upload page, with the new
            // partner's Sid in the query string.
            await b.Click(P + "btnUpdate", Partner("Register Partner"));
            Assert.EndsWith("/RewardPartner/RTPLogoUpload.aspx", b.Url.AbsolutePath);
            Assert.Contains(">Register Partner</span>", b.Html);
            int sid = int.Parse(Regex.Match(b.Url.Query, @"Sid=(\d+)").Groups[1].Value);
            Assert.Equal("ann@partner.example", Sql("SELECT contactPersonEmail FROM RewardPartner WHERE sid = @sid", sid));

            b = await Browse("Register Partner");
            // Group 2 is the postback target of that row's Edit link. Group 3 only anchors the
            // match.
            await b.PostBack(InRow(b.Html, "Register Partner", "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">(Edit)"));
            Assert.Contains("value=\"Register Partner\"", b.Html);
            // Only the contact name changes. The assertions then check both the page message and
            // the stored row.
            await b.Click(P + "btnUpdate", (P + "txtContactName", "Bob Ray"), (P + "txtProgramDescription", ""), (P + "txtDisclaimer", ""));
            Assert.Contains("Reward Partner Information Updated", b.Html);
            Assert.Equal("Bob Ray", Sql("SELECT contactPersonName FROM RewardPartner WHERE sid = @sid", sid));
        }

        [Fact]
        public async Task MissingOrMalformedFieldsAreRefused()
        {
            long before = Convert.ToInt64(site.Sql("Admin", "SELECT COUNT(*) FROM RewardPartner"));
            var b = await SignInTests.SignIn(site);
            await b.Get("RewardPartner/RTPRegistration.aspx");
            // Posting an empty form makes each required and compare validator render in red.
            await b.Click(P + "btnUpdate", (P + "txtProgramDescription", ""), (P + "txtDisclaimer", ""));
            foreach (var v in new[] { "RequireProviderName", "RequireContactEmail", "RequireCurrencyOfPoint", "RequireRatio", "CompareValidator1" })
                Assert.Contains("id=\"RewardPartner1_" + v + "\" style=\"color:Red;\"", b.Html);

            // Starts from the valid form and adds a malformed email and a zero ratio.
            var bad = Partner("Bad Partner").Concat(new[] { (P + "txtContactEmail", "not-an-address"), (P + "txtRatio", "0") }).ToArray();
            await b.Click(P + "btnUpdate", bad);
            Assert.EndsWith("/RTPRegistration.aspx", b.Url.AbsolutePath);
            Assert.Contains("id=\"RewardPartner1_RegularExpressionValidator1\" style=\"color:Red;\"", b.Html);
            Assert.Contains("id=\"RewardPartner1_CompareRatio\" style=\"color:Red;\"", b.Html);
            // The row count is unchanged, so neither refused post inserted a partner.
            Assert.Equal(before, Convert.ToInt64(site.Sql("Admin", "SELECT COUNT(*) FROM RewardPartner")));
        }

        [Fact]
        public async Task LogoUploadSavesAndShowsThePartnersThreeImages()
        {
            int sid = AddPartner("Logo Partner");
            var b = await Browse("Logo Partner");
            // Opens the upload page through the row's Logos link. At that point no images exist
            // yet.
            await b.PostBack(InRow(b.Html, "Logo Partner", "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">(Logos)"));
            Assert.Contains(">Logo Partner</span>", b.Html);
            Assert.Contains("<b>Browse partners</b>", b.Html);
            Assert.DoesNotContain("<img", b.Html);

            // A multipart post as the browser sends it: every field and the three files.
            var form = new MultipartFormDataContent();
            // Copies every field the page currently holds, so the multipart post carries the page
            // state along with the files.
            foreach (var f in b.Fields()) form.Add(new StringContent(f.Value), f.Key);
            // Names the upload button as the control that submitted the form.
            form.Add(new StringContent("Upload"), "RTPLogoUpload1$btnUpload");
            foreach (var input in new[] { "imgCobrandHeader", "imgAdCopyHeader", "imgDisclaimer" })
                form.Add(new ByteArrayContent(new byte[] { 71, 73, 70, 56, 57, 97 }), "RTPLogoUpload1$" + input, input + ".gif");
            // A separate HttpClient shares the browser's cookie container so the signed-in session
            // carries over.
            using var client = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies });
            string html = await (await client.PostAsync(new Uri(b.Url, "RTPLogoUpload.aspx"), form)).Content.ReadAsStringAsync();

            // Each of the three sizes must be saved under the data directory, named by size and
            // sid, and referenced in the response.
            foreach (var size in new[] { "200H", "150H", "100H" })
            {
                Assert.True(File.Exists(Path.Combine(site.DataDir, "images", size + "_RTP" + sid + ".gif")));
                Assert.Contains("src=\"../../en/UI/images/" + size + "_RTP" + sid + ".gif\"", html);
            }
        }

        [Fact]
        public async Task PartnerNameOpensItsDetail()
        {
            int sid = AddPartner("Detail Partner");
            var b = await Browse("Detail Partner");
            await b.Get(Href(b.Html, "Detail Partner"));
            // The partner name links back to the browse page with RSid set to the partner's sid.
            Assert.EndsWith("RewardPartnerBrowse.aspx?RSid=" + sid, b.Url.PathAndQuery);
            // Currency 1 shows as "US dollar", and the 2.5 ratio is shown with four decimals.
            foreach (var text in new[] { ">Detail Partner<", ">Ann Lee<", ">ann@partner.example<", ">US dollar<", ">2.5000<", ">PTS<" })
                Assert.Contains(text, b.Html);
        }

        [Fact]
        public async Task CurrencyIsAddedItsRateChangedAndTheChangeListed()
        {
            var b = await SignInTests.SignIn(site);
            await b.Get(Href(b.Html, "Currencies"));
            await b.Click("btnAddCurrency");
            // Saving a new currency returns to the conversion list.
            await b.Click("btnSave", ("txtCurrencyName", "Crown"), ("txtSymbol", "CR"), ("txtRate", "0.25"));
            Assert.EndsWith("/RewardPartner/CurrencyConversion.aspx", b.Url.AbsolutePath);
            int sid = Convert.ToInt32(site.Sql("Admin", "SELECT sid FROM RTPCurrency WHERE currencyName = 'Crown'"));

            // Changes only the rate box in Crown's row before submitting all changes.
            await b.Click("btnChangeCurrency", (InRow(b.Html, "Crown", "name=\"([^\"]*txtRate)\""), "0.3"));
            Assert.Contains("alert('Currency changes have been accepted');", b.Html);
            Assert.Equal(0.3m, Convert.ToDecimal(Sql("SELECT rate FROM RTPCurrency WHERE sid = @sid", sid)));

            await b.Get(Href(b.Html, "Rate changes"));
            // The rate-change list shows the new rate with a timestamp of date, hours and minutes.
            Assert.Matches("<td>Crown</td><td>0.3000</td><td>\\d{4}-\\d\\d-\\d\\d \\d\\d:\\d\\d</td>", b.Html);
        }

        [Fact]
        public async Task BadRatesAreRefusedAndUnchangedRatesNotRecorded()
        {
            long currencies = Convert.ToInt64(site.Sql("Admin", "SELECT COUNT(*) FROM RTPCurrency"));
            var b = await SignInTests.SignIn(site);
            await b.Get("RewardPartner/AddRTPCurrency.aspx");
            // A non-numeric rate trips the validator, so no currency row is added.
            await b.Click("btnSave", ("txtCurrencyName", "Ducat"), ("txtSymbol", "DU"), ("txtRate", "many"));
            Assert.Contains("id=\"RegularExpressionValidator1\" style=\"color:Red;\"", b.Html);
            Assert.Equal(currencies, Convert.ToInt64(site.Sql("Admin", "SELECT COUNT(*) FROM RTPCurrency")));

            await b.Get("CurrencyConversion.aspx");
            long audits = Convert.ToInt64(site.Sql("Admin", "SELECT COUNT(*) FROM RTPCurrencyAudit"));
            // A rate that fails to parse is reported with the currency's name prefixed to the
            // message.
            await b.Click("btnChangeCurrency", (InRow(b.Html, "US dollar", "name=\"([^\"]*txtRate)\""), "lots"));
            Assert.Contains("US dollar: Input string was not in a correct format.", b.Html);
            // Resubmitting the rate the row already holds must add no audit row. Rate 1 must stay
            // stored.
            await b.Click("btnChangeCurrency", (InRow(b.Html, "US dollar", "name=\"([^\"]*txtRate)\""), "1.0000"));
            Assert.Equal(audits, Convert.ToInt64(site.Sql("Admin", "SELECT COUNT(*) FROM RTPCurrencyAudit")));
            Assert.Equal(1m, Convert.ToDecimal(site.Sql("Admin", "SELECT rate FROM RTPCurrency WHERE sid = 1")));
        }
    }
}
