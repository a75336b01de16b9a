/*
 * End-to-end xUnit tests for the recruitment admin site's company screens. Each test seeds the
 * Admin database through site.Sql, signs in, drives pages through a Browser, and then checks both
 * the returned HTML and the stored rows. ASP.NET gives controls posted names that carry their
 * naming containers, so the helpers look each control id up in the current page before posting it.
 * Submit posts multipart forms outside the Browser, which is why the Browser keeps the page it had
 * before that post. Most tests seed rows under names of their own and then filter or query by
 * those names.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// Joins the "Site" xUnit collection, so these tests share one SiteFixture and do not run in
    /// parallel with other tests in that collection.
    /// </summary>
    [Collection("Site")]
    public class CompanyTests
    {
        readonly SiteFixture site;
        public CompanyTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// The image the logo tests upload; the site's served copy is later checked against these
        /// bytes.
        /// </summary>
        static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");

        /// <summary>Signs in and follows the menu entry with this title.</summary>
        async Task<Browser> Open(string menuTitle)
        {
            // The menu link is searched for in the page that sign-in leaves the Browser on.
            var b = await SignInTests.SignIn(site);
            // The title goes into the pattern as it stands, so it must be the link's whole text.
            // The href is HTML-decoded because attribute values arrive encoded, for example &amp;
            // inside a query string.
            await b.Get(WebUtility.HtmlDecode(Regex.Match(b.Html, "href=\"([^\"]+)\">" + menuTitle + "<").Groups[1].Value));
            // A menu target that fails to load stops the test here, rather than at a later assert
            // that would be harder to read.
            Assert.Equal(HttpStatusCode.OK, b.Status);
            return b;
        }

        /// <summary>The posted name of the control with this id (names carry their naming containers).</summary>
        static string N(Browser b, string id) => Regex.Match(b.Html, "name=\"([^\"]*\\$)?" + Regex.Escape(id) + "\"").Value is var m && m.Length > 0 ? m.Substring(6, m.Length - 7) : id;

        /// <summary>
        /// Turns (id, value) pairs into (posted name, value) pairs by looking each id up with N; an
        /// id that is not found is posted as it is.
        /// </summary>
        static (string, string)[] F(Browser b, params (string id, string value)[] fields) => fields.Select(f => (N(b, f.id), f.value)).ToArray();

        /// <summary>
        /// Resolves both the button id and the field ids to posted names before Browser.Click posts
        /// them.
        /// </summary>
        static Task<string> Click(Browser b, string button, params (string, string)[] fields) => b.Click(N(b, button), F(b, fields));

        /// <summary>The table row showing this text.</summary>
        static string Row(Browser b, string text) => Regex.Matches(b.Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Select(m => m.Value).First(r => r.Contains(">" + text + "<"));

        /// <summary>In the row holding rowText: the posted name of the control with this id, or the target of the link with this text.</summary>
        static string InRow(Browser b, string rowText, string id) => Regex.Match(Row(b, rowText), "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
        /// <summary>
        /// Returns the event target of the __doPostBack link with this text in that row, which is
        /// the value b.PostBack takes. The apostrophes are matched as &amp;#39; because that is how
        /// the page renders them, and an empty string comes back when no link matches.
        /// </summary>
        static string LinkInRow(Browser b, string rowText, string link) => Regex.Match(Row(b, rowText), "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">" + link + "<").Groups[1].Value;

        /// <summary>Posts the form as multipart (as a browser does with a file input), named fields changed (null: left out).</summary>
        static async Task<string> Submit(Browser b, string button, (string id, string value)[] fields, params (string id, string file, byte[] data)[] files)
        {
            // Starts from the fields b.Fields reads from the current page, so only the fields
            // named here differ from what a browser would send.
            var form = b.Fields();
            // A null value removes the field, the way a browser leaves an unticked checkbox out of
            // its post; this is how a test unticks a box.
            foreach (var (id, v) in fields) { if (v == null) form.Remove(N(b, id)); else form[N(b, id)] = v; }
            // The button goes in under its posted name with a placeholder value, so the post names
            // it as the one clicked.
            form[N(b, button)] = "x";
            var content = new MultipartFormDataContent();
            // Text parts carry no Content-Type, while file parts get image/gif for a .gif name and
            // text/plain for anything else. Name and file name are quoted by hand because
            // ContentDispositionHeaderValue writes them exactly as given.
            void Add(HttpContent part, string name, string file = null)
            {
                part.Headers.ContentType = file == null ? null : new MediaTypeHeaderValue(file.EndsWith(".gif") ? "image/gif" : "text/plain");
                part.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + name + "\"", FileName = file == null ? null : "\"" + file + "\"" };
                content.Add(part);
            }
            foreach (var kv in form) Add(new StringContent(kv.Value), kv.Key);
            // Files are added after the text fields, each under the posted name of its file input.
            foreach (var (id, file, data) in files) Add(new ByteArrayContent(data), N(b, id), file);
            // The post goes to the form's own action, HTML-decoded and resolved against the
            // current URL, as a browser would do it.
            string action = WebUtility.HtmlDecode(Regex.Match(b.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            // A separate HttpClient that shares the Browser's cookies keeps the session. The reply
            // is only returned and never loaded into b, so b still holds the page from before the
            // post, and a further Submit posts that same form again.
            using var client = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies });
            var resp = await client.PostAsync(new Uri(b.Url, action), content);
            return await resp.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// The last mail addressed to this recipient, in the order Directory.GetFiles lists the
        /// mail folder. Last throws when no mail matches, which fails the test.
        /// </summary>
        string Mail(string to) => Directory.GetFiles(site.MailDir).Select(File.ReadAllText).Last(m => m.Contains("To: " + to));

        /// <summary>
        /// Looks up a company's key by its test name and converts the scalar from site.Sql to int.
        /// </summary>
        int Company(string name) => Convert.ToInt32(site.Sql("Admin", "SELECT companySid FROM Company WHERE name = @n", ("@n", name)));

        /// <summary>
        /// Checks paging, filtering and the saved page and filter state together: after btnDelete
        /// the list comes back on the same page with the same filter, and both ticking and
        /// unticking isDeleted are stored.
        /// </summary>
        [Fact]
        public async Task BrowseCompaniesFiltersPagesAndSavesDeletedAndRestored()
        {
            // Names are zero-padded, "0 Page 01" to "0 Page 25". The test relies on the list being
            // ordered by name, with these rows first, so page n starts with entry
            // (n-1)*pageSize+1.
            for (int i = 1; i <= 25; i++) site.Sql("Admin", "INSERT INTO Company (name) VALUES (@n)", ("@n", $"0 Page {i:00}"));
            // An already deleted company, used at the end to check that unticking restores it; its
            // name does not match the two-digit pattern counted below.
            site.Sql("Admin", "INSERT INTO Company (name, isDeleted) VALUES ('0 Page Gone', 1)");
            var b = await Open("Browse companies");
            // Counts this test's companies on the first page. The range check makes sure the 25
            // rows spread over at least two pages and that one page holds at least two of them.
            int pageSize = Regex.Matches(b.Html, ">0 Page \\d\\d<").Count;
            Assert.InRange(pageSize, 2, 24);
            // Follows the pager link whose text is 2. Example: with 10 rows a page, page 2 must
            // show "0 Page 11" and no longer show "0 Page 01".
            await b.PostBack(Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">2<").Groups[1].Value);
            Assert.Contains($">0 Page {pageSize + 1:00}<", b.Html);
            Assert.DoesNotContain(">0 Page 01<", b.Html);
            await b.Click("btnDelete"); // saving comes back to the same page
            Assert.Contains($">0 Page {pageSize + 1:00}<", b.Html);

            // Column, operator and text make up the grid filter, here [name] = '0 Page 03', an
            // exact match on one name.
            await Click(b, "FilterButton", ("FilterColumnsList", "[name]"), ("FilterOperaterList", " = "), ("FilterStrTextBox", "0 Page 03"));
            Assert.Contains(">0 Page 03<", b.Html);
            Assert.DoesNotContain(">0 Page 04<", b.Html);
            // A ticked checkbox posts its value "on".
            await b.Click("btnDelete", (InRow(b, "0 Page 03", "isDeleted"), "on"));
            Assert.EndsWith("/CompanyRegistration/BrowseCompany.aspx", b.Url.AbsolutePath);
            Assert.Equal(true, site.Sql("Admin", "SELECT isDeleted FROM Company WHERE name = '0 Page 03'"));
            Assert.Contains(">0 Page 03<", b.Html); // the filter comes back after saving
            Assert.DoesNotContain(">0 Page 04<", b.Html);

            // The deleted company is still listed and shown ticked, so Browse companies includes
            // deleted rows.
            await Click(b, "FilterButton", ("FilterColumnsList", "[name]"), ("FilterOperaterList", " = "), ("FilterStrTextBox", "0 Page Gone"));
            Assert.Matches("isDeleted\" checked=\"checked\"", Row(b, "0 Page Gone"));
            // The ticked box is left out of the post, and the stored isDeleted goes back to false.
            await Submit(b, "btnDelete", new[] { (InRow(b, "0 Page Gone", "isDeleted"), (string)null) });
            Assert.Equal(false, site.Sql("Admin", "SELECT isDeleted FROM Company WHERE name = '0 Page Gone'"));
        }

        /// <summary>
        /// New companies are listed with their phone numbers and accepted one at a time, each with
        /// a mail in the company's mailLanguage; ticked companies are deleted and drop out of the
        /// list.
        /// </summary>
        [Fact]
        public async Task NewRegistrationsAreAcceptedWithTheAccountMailAndTickedDeleted()
        {
            // Three pending companies: one for each mail language, and one that is only to be
            // deleted.
            site.Sql("Admin", "INSERT INTO Company (name, ContactEmail, Phone1Countrycode, Phone3Phone, Address1, password, mailLanguage, companyStatus) VALUES " +
                "('New En Co', 'en@new.example', '1', '5551234', '5 Side St', 'pw-en', 'en-US', 'New'), ('New Zh Co', 'zh@new.example', '86', '5550000', '', 'pw-zh', 'zh-CN', 'New'), " +
                "('New Gone Co', 'gone@new.example', '1', '5559999', '', 'pw', 'en-US', 'New')");
            var b = await Open("New companies");
            // The phone column joins Phone1Countrycode and Phone3Phone with a dash: '1' and
            // '5551234' give 1-5551234.
            Assert.Contains("1-5551234", Row(b, "New En Co"));

            // Each row has its own btnAccept, so the button's posted name is taken from the row
            // holding the company.
            await b.Click(InRow(b, "New En Co", "btnAccept"));
            Assert.Contains("Accepted", Row(b, "New En Co"));
            Assert.Equal("Accepted", site.Sql("Admin", "SELECT companyStatus FROM Company WHERE name = 'New En Co'"));
            // The English mail carries the stored password and a landing page link whose Lingo is
            // the company's mailLanguage.
            string en = Mail("en@new.example");
            Assert.Contains("Password: pw-en", en);
            Assert.Contains("landingpage.aspx?Lingo=en-US", en);

            await b.Click(InRow(b, "New Zh Co", "btnAccept"));
            string zh = Mail("zh@new.example");
            // The Chinese body is checked after decoding: everything after the first blank line,
            // where the headers end, is read as Base64 of UTF-8 text.
            zh = Encoding.UTF8.GetString(Convert.FromBase64String(zh.Substring(zh.IndexOf("\r\n\r\n")).Trim()));
            // 密码 is the Chinese label for the password.
            Assert.Contains("密码: pw-zh", zh);
            Assert.Contains("Lingo=zh-CN", zh);

            await b.Click("btnDelete", (InRow(b, "New Gone Co", "isDeleted"), "on"));
            Assert.Equal(true, site.Sql("Admin", "SELECT isDeleted FROM Company WHERE name = 'New Gone Co'"));
            // A deleted company leaves this list at once, whereas Browse companies keeps showing
            // deleted rows.
            Assert.DoesNotContain("New Gone Co", b.Html);
        }

        /// <summary>
        /// Walks the registration wizard: company details, then the first user, then a second user
        /// through the confirm page, checking the stored rows at each step.
        /// </summary>
        [Fact]
        public async Task RegistrationCreatesTheCompanyAndItsFirstUserThenConfirms()
        {
            var b = await Open("Registration");
            // Choosing a country posts the list back by itself, and the reply fills the province
            // list for that country; the posted 2 is the countrySid checked below.
            await b.PostBack(N(b, "cmbCountry"), "", F(b, ("cmbCountry", "2")));
            Assert.Contains(">Guangdong<", b.Html);
            await Click(b, "btnNext", ("txtCompanyname", "Reg Co"), ("txtAddress", "1 Main St"), ("txtCity", "Shenzhen"), ("cmbStates", "4"),
                ("txtPh1", "86"), ("txtPh2", "755"), ("txtPh3", "5550100"), ("txtExt", "22"), ("txtPostingNo", "5"), ("txtEmail", "contact@reg.example"));
            // The summary shows the phone as country-area-number with the extension in brackets:
            // 86, 755, 5550100 and 22 give 86-755-5550100(22).
            Assert.Contains(">86-755-5550100(22)<", b.Html);
            await Click(b, "btnCreateacc", ("txtFName", "Rita"), ("txtMname", "R"), ("txtLname", "Reg"), ("txtEmail", "rita@reg.example"),
                ("txtPassword", "secret"), ("txtConfirmpass", "secret"));
            Assert.Contains("Company , Reg Co, successfully created.<br>User account, Rita, successfully created.", b.Html);
            int sid = Company("Reg Co");
            // CONCAT_WS joins the values with spaces: status Active, countrySid 2, ProvinceSid 4
            // and PostingNo 5.
            Assert.Equal("Active 2 4 5", site.Sql("Admin", "SELECT CONCAT_WS(' ', companyStatus, countrySid, ProvinceSid, PostingNo) FROM Company WHERE companySid = @s", ("@s", sid)));
            // The password is stored as a fixed hex string, not as the text typed. A second user
            // with the same password stores the same string, so the value depends on the password
            // alone. The row must also carry pswEncr and a pswValidTo that is still in the future.
            Assert.Equal("2bb80d537b1da3e38bd30361aa855686bde0eacd7162fef6a25fe97bf527a25b", site.Sql("Admin",
                "SELECT password FROM CompanyUsers WHERE emailAddress = 'rita@reg.example' AND companySid = @s AND pswEncr IS NOT NULL AND pswValidTo > NOW()", ("@s", sid)));
            // Registration records a PostingStatus row whose planPurchase is the 5 postings asked
            // for.
            Assert.Equal("Plan Admin 5", site.Sql("Admin", "SELECT CONCAT_WS(' ', userName, planPurchase) FROM PostingStatus WHERE companySid = @s", ("@s", sid)));

            // btnNext now starts another user for the same company. The reply is a confirm page
            // that repeats the email address but never shows the password.
            await Click(b, "btnNext", ("txtEmail", "rob@reg.example"), ("txtPassword", "secret"), ("txtConfirmpass", "secret"));
            Assert.Contains("<h3>Confirm registration</h3>", b.Html);
            Assert.Contains(">rob@reg.example<", b.Html);
            Assert.DoesNotContain("secret", b.Html);
            // Confirming creates the user, and the stored password string matches the first
            // user's.
            await Click(b, "btnCreateacc");
            Assert.Equal("2bb80d537b1da3e38bd30361aa855686bde0eacd7162fef6a25fe97bf527a25b", site.Sql("Admin",
                "SELECT password FROM CompanyUsers WHERE emailAddress = 'rob@reg.example' AND companySid = @s", ("@s", sid)));
        }

        /// <summary>
        /// A missing company name stores nothing, and an email address already in use is refused as
        /// a failed user creation.
        /// </summary>
        [Fact]
        public async Task RegistrationRefusesAMissingRequiredFieldAndATakenEmailAddress()
        {
            var b = await Open("Registration");
            // txtCompanyname is left out, so the required-field validator keeps the wizard on its
            // first step and no row is written.
            await Click(b, "btnNext", ("txtAddress", "9 Lost St"), ("txtCity", "Toronto"), ("txtPh1", "1"), ("txtPh3", "5550199"), ("txtPostingNo", "1"));
            Assert.Contains("<h3>Register a company</h3>", b.Html);
            Assert.Matches("id=\"CompanyAccount1_RequiredFieldValidator1\" style=\"color:Red;\">Required", b.Html);
            Assert.Equal(0L, site.Sql("Admin", "SELECT COUNT(*) FROM Company WHERE Address1 = '9 Lost St'"));

            await Click(b, "btnNext", ("txtCompanyname", "Taken Co"));
            // The email belongs to an existing user account, so the user step is refused with the
            // message below.
            await Click(b, "btnCreateacc", ("txtFName", "Al"), ("txtMname", "A"), ("txtLname", "Admin"), ("txtEmail", "admin@example.com"),
                ("txtPassword", "pw"), ("txtConfirmpass", "pw"));
            Assert.Contains("User account, Al, creation failed: Email Address already exists.", b.Html);
        }

        /// <summary>
        /// Edits a company's address and uploads both logos, then reopens the edit page and fetches
        /// a logo through the URL the page gives for it.
        /// </summary>
        [Fact]
        public async Task EditingACompanySavesItAndShowsItsLogos()
        {
            site.Sql("Admin", "INSERT INTO Company (name, Address1, city, Phone1Countrycode, Phone3Phone, PostingNo) VALUES ('Edit Co', '3 Old St', 'Ottawa', '1', '5553333', 5)");
            var b = await Open("Browse companies");
            // The filter narrows the list to this company, so the Edit link found in its row is
            // the right one.
            await Click(b, "FilterButton", ("FilterColumnsList", "[name]"), ("FilterOperaterList", " = "), ("FilterStrTextBox", "Edit Co"));
            await b.PostBack(LinkInRow(b, "Edit Co", "Edit"));
            Assert.Contains("<h3>Edit a company</h3>", b.Html);
            // The edit form is filled from the stored row.
            Assert.Equal("3 Old St", b.Fields()[N(b, "txtAddress")]);

            // A multipart post is needed because the form holds file inputs; the reply is the
            // company list shown after saving.
            string html = await Submit(b, "btnUpdate", new[] { ("txtAddress", "4 New St") }, ("txtLogo", "logo.gif", Gif), ("txtMiniLogo", "mini.gif", Gif));
            Assert.Contains("<title>Browse companies</title>", html);
            // Each IS NOT NULL gives 1 when that logo was stored, so "4 New St 1 1" means the
            // address and both images were saved.
            Assert.Equal("4 New St 1 1", site.Sql("Admin", "SELECT CONCAT_WS(' ', Address1, logo IS NOT NULL, minilogo IS NOT NULL) FROM Company WHERE name = 'Edit Co'"));

            // A fresh sign-in and search are needed because Submit left b on the edit page from
            // before the save.
            b = await Open("Browse companies");
            await Click(b, "FilterButton", ("FilterColumnsList", "[name]"), ("FilterOperaterList", " = "), ("FilterStrTextBox", "Edit Co"));
            await b.PostBack(LinkInRow(b, "Edit Co", "Edit"));
            // The edit page shows each stored logo through an image URL of its own, matched here
            // by the two image ids.
            var logos = Regex.Matches(b.Html, "<img id=\"CompanyAccount1_(?:mini)?dynamicImage\" src=\"([^\"]+)\"").Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(2, logos.Count);
            using var client = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies });
            var image = await client.GetAsync(new Uri(b.Url, WebUtility.HtmlDecode(logos[0])));
            Assert.Equal("image/gif", image.Content.Headers.ContentType.MediaType);
            // The body must begin with the GIF signature, so the stored bytes came back as an
            // image and not as text.
            Assert.StartsWith("GIF", Encoding.ASCII.GetString(await image.Content.ReadAsByteArrayAsync(), 0, 3));
        }

        /// <summary>
        /// PostingNo may not fall below what was bought. A rise is saved only with chkPlanAddition
        /// ticked, and the save records the postings added.
        /// </summary>
        [Fact]
        public async Task PostingsBoughtMayOnlyGrowAndAGrowthNeedsThePlanAddition()
        {
            site.Sql("Admin", "INSERT INTO Company (name, Address1, city, Phone1Countrycode, Phone3Phone, PostingNo) VALUES ('Plan Co', '3 Old St', 'Ottawa', '1', '5553333', 5)");
            var b = await Open("Browse companies");
            await Click(b, "FilterButton", ("FilterColumnsList", "[name]"), ("FilterOperaterList", " = "), ("FilterStrTextBox", "Plan Co"));
            await b.PostBack(LinkInRow(b, "Plan Co", "Edit"));
            // 3 is below the 5 stored, so the update is refused with a message naming the number
            // entered.
            string html = await Submit(b, "btnUpdate", new[] { ("txtPostingNo", "3") });
            Assert.Contains("Invalid entry - 3 cannot be smaller than Total Postings Purchased.", html);
            // 8 is a rise of 3, but without the plan addition it is refused and the stored 5
            // stays; this Submit posts the same edit form again.
            html = await Submit(b, "btnUpdate", new[] { ("txtPostingNo", "8") });
            Assert.Contains("style=\"color:Red;\">Tick the plan addition", html);
            Assert.Equal(5, site.Sql("Admin", "SELECT PostingNo FROM Company WHERE name = 'Plan Co'"));

            // With the box ticked the rise is saved: PostingNo becomes 8, and the PostingStatus
            // row ends with the 3 postings added (8 minus 5).
            await Submit(b, "btnUpdate", new[] { ("txtPostingNo", "8"), ("chkPlanAddition", "on") });
            int sid = Company("Plan Co");
            Assert.Equal(8, site.Sql("Admin", "SELECT PostingNo FROM Company WHERE companySid = @s", ("@s", sid)));
            Assert.Equal("Admin: Site Admin 3", site.Sql("Admin", "SELECT CONCAT_WS(' ', userName, planPurchase) FROM PostingStatus WHERE companySid = @s", ("@s", sid)));
        }

        /// <summary>
        /// Lists a company's users, adds an admin user who can then sign in, refuses a second add
        /// with the same email, and edits an existing user.
        /// </summary>
        [Fact]
        public async Task CompanyUsersAreListedAddedAndUpdated()
        {
            site.Sql("Admin", "INSERT INTO Company (name) VALUES ('Users Co')");
            int sid = Company("Users Co");
            site.Sql("Admin", "INSERT INTO CompanyUsers (companySid, emailAddress, firstName, middleName, lastName, password) VALUES (@s, 'ann@users.example', 'Ann', 'M', 'Lee', 'pw')", ("@s", sid));
            var b = await Open("Browse companies");
            await Click(b, "FilterButton", ("FilterColumnsList", "[name]"), ("FilterOperaterList", " = "), ("FilterStrTextBox", "Users Co"));
            // The company's name in its row is the link to its user list.
            await b.PostBack(LinkInRow(b, "Users Co", "Users Co"));
            Assert.Contains("ann@users.example", Row(b, "Ann Lee"));

            await Click(b, "addUser");
            Assert.Contains("<h3>Add a company user</h3>", b.Html);
            // chkAdmin together with ddnAdminUserType 1 makes the new user an admin.
            await Click(b, "btnUpdate", ("txtFName", "Bob"), ("txtMname", "B"), ("txtLname", "Brown"), ("txtEmail", "bob@users.example"),
                ("txtPassword", "pw"), ("txtConfirmpass", "pw"), ("chkAdmin", "on"), ("ddnAdminUserType", "1"));
            Assert.Contains("User, Bob, information successfully added.", b.Html);
            // Stored as userType 3, isAdmin 1, adminUserType 1 and seniorAdmin 1.
            Assert.Equal("3 1 1 1", site.Sql("Admin", "SELECT CONCAT_WS(' ', userType, isAdmin, adminUserType, seniorAdmin) FROM CompanyUsers WHERE emailAddress = 'bob@users.example' AND companySid = @s", ("@s", sid)));
            // The new admin signs in with a separate Browser and lands on the admin start page.
            Assert.EndsWith("/Admin/Default.aspx", (await SignInTests.SignIn(site, "bob@users.example", "pw")).Url.AbsolutePath);
            // b is still on the add page holding Bob's details, so posting again repeats his email
            // address and is refused.
            await Click(b, "btnUpdate", ("txtPassword", "pw"), ("txtConfirmpass", "pw"));
            Assert.Contains("Email already exist!", b.Html);

            b = await Open("Browse companies");
            await Click(b, "FilterButton", ("FilterColumnsList", "[name]"), ("FilterOperaterList", " = "), ("FilterStrTextBox", "Users Co"));
            await b.PostBack(LinkInRow(b, "Users Co", "Users Co"));
            // In the user list, the user's name is the link to the edit page; it is found in the
            // row that holds the email address.
            await b.PostBack(LinkInRow(b, "ann@users.example", "Ann Lee"));
            Assert.Contains("<h3>Edit a company user</h3>", b.Html);
            Assert.Equal("ann@users.example", b.Fields()[N(b, "txtEmail")]);
            await Click(b, "btnUpdate", ("txtLname", "Leeds"), ("txtPassword", "pw2"), ("txtConfirmpass", "pw2"), ("ddnUserType", "2"));
            Assert.Contains("User, Ann, information successfully updated.", b.Html);
            // password = SHA2('pw2', 256) gives 1 when the stored password is the SHA-256 hex of
            // the new text, so the edit stores the hash; userType becomes 2.
            Assert.Equal("Leeds 1 2", site.Sql("Admin", "SELECT CONCAT_WS(' ', lastName, password = SHA2('pw2', 256), userType) FROM CompanyUsers WHERE emailAddress = 'ann@users.example'"));
        }

        /// <summary>
        /// Statistics shows the candidate and posting totals straight away, and each grid only
        /// after its tab link is clicked.
        /// </summary>
        [Fact]
        public async Task StatisticsShowTheTotalsAndTheChosenGrid()
        {
            // Seeds an industry and a position with salary 987654, then links two candidates to
            // it. 'Stat _' matches only first names made of Stat plus one more character, so only
            // these two candidates are linked.
            site.Sql("Admin", "INSERT INTO Industry (description) VALUES ('Stat Industry'); SET @i = LAST_INSERT_ID(); " +
                "INSERT INTO Position (positionName, industrySid, annualBaseSalary, statusSid) VALUES ('Stat job', @i, 987654, 1); SET @p = LAST_INSERT_ID(); " +
                "INSERT INTO Candidate (firstName) VALUES ('Stat A'), ('Stat B'); INSERT INTO OpenJobStatus (candidateSid, positionSid) SELECT candidateSid, @p FROM Candidate WHERE firstName LIKE 'Stat _'");
            var b = await Open("Statistics");
            // The expected totals are read from the database when the assert runs, so rows added
            // by other tests count too.
            Assert.Contains($"lblTotalCandidate\">{site.Sql("Admin", "SELECT COUNT(*) FROM Candidate")}<", b.Html);
            Assert.Contains($"lblTotalPosting\">{site.Sql("Admin", "SELECT COUNT(*) FROM Position")}<", b.Html);
            Assert.DoesNotContain("Stat Industry", b.Html);

            // lnkIndustry is posted back by its plain id, and the industry row then shows its 2
            // linked candidates.
            await b.PostBack("lnkIndustry");
            Assert.Contains("<td>Stat Industry</td><td>2</td>", b.Html);
            Assert.Contains("id=\"lnkIndustry\" class=\"SelectedTab\"", b.Html);
            await b.PostBack("lnkPostSalary");
            // Salaries fall into bands 10000 wide: 987654 lands in 980000 - 989999 and is counted
            // once.
            Assert.Contains("<td>980000 - 989999</td><td>1</td>", b.Html);
            Assert.Contains("<td>Stat Industry</td>", b.Html); // the candidate grid stays open
        }

        /// <summary>
        /// The total price label is the sum of five price settings. Saving a new base price updates
        /// both that setting and the total.
        /// </summary>
        [Fact]
        public async Task PostingPricesAreSavedAndSummed()
        {
            var b = await Open("Posting prices");
            // The five settings are read straight from Configuration, so the expected sum follows
            // whatever prices are stored.
            double sum = Convert.ToDouble(site.Sql("Admin", "SELECT SUM(configValue) FROM Configuration WHERE configName IN ('flashLogoPrice', 'starAvatorPrice', 'boldStypePrice', 'colorPrice', 'basePrice')"));
            Assert.Contains($"lblInfo\">{sum} USD<", b.Html);
            double old = Convert.ToDouble(b.Fields()["txtBase"]);
            // Raising the base price by 50 must raise the total by exactly 50.
            await b.Click("btnApply", ("txtBase", (old + 50).ToString()));
            Assert.Contains($"lblInfo\">{sum + 50} USD<", b.Html);
            Assert.Contains("Save successful", b.Html);
            Assert.Equal((old + 50).ToString(), site.Sql("Admin", "SELECT configValue FROM Configuration WHERE configName = 'basePrice'"));
        }

        /// <summary>
        /// Logo upload refuses a file that is not an image, accepts a GIF and saves the showLogo
        /// switch as the text true; vender.aspx then shows and serves the uploaded file unchanged.
        /// </summary>
        [Fact]
        public async Task SiteLogoIsUploadedAndShownAndTheShowLogoSwitchSaved()
        {
            var b = await Open("Logo upload");
            // A one-byte file named .txt is refused with the image-type message.
            Assert.Contains("Please upload a valid image file.(GIF JPEG BMP or PNG)", await Submit(b, "Button2", new (string, string)[0], ("File1", "notes.txt", new byte[] { 65 })));
            Assert.Contains("Upload Success!", await Submit(b, "Button2", new (string, string)[0], ("File1", "site-logo.gif", Gif)));
            // Ticking showLogo and applying stores the string true in Configuration.
            await b.Click("btnApply", ("showLogo", "on"));
            Assert.Contains("Display pop-up window setted!", b.Html);
            Assert.Equal("true", site.Sql("Admin", "SELECT configValue FROM Configuration WHERE configName = 'showLogo'"));

            await b.Get(site.AdminUrl + "vender.aspx");
            // The image keeps its uploaded file name under Images/logo.
            Assert.Contains("src=\"/Admin/Images/logo/site-logo.gif\"", b.Html);
            using var client = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies });
            // The bytes served must equal the bytes uploaded.
            Assert.Equal(Gif, await client.GetByteArrayAsync(site.AdminUrl + "Images/logo/site-logo.gif"));
        }

        /// <summary>
        /// A PostingStatus row is listed under its company with its userName. Ticking it
        /// soft-deletes it: the row leaves the list but stays in the table with isDeleted set.
        /// </summary>
        [Fact]
        public async Task PaymentsAreListedAndTickedOnesDeleted()
        {
            site.Sql("Admin", "INSERT INTO Company (name) VALUES ('Pay Co')");
            site.Sql("Admin", "INSERT INTO PostingStatus (companySid, userName, planPurchase, statusType) VALUES (@s, 'Payer', 7, 1)", ("@s", Company("Pay Co")));
            var b = await Open("Payments");
            Assert.Contains("<td>Payer</td>", Row(b, "Pay Co"));
            await b.Click("btnDelete", (InRow(b, "Pay Co", "isDeleted"), "on"));
            Assert.DoesNotContain("Pay Co", b.Html);
            Assert.Equal(true, site.Sql("Admin", "SELECT isDeleted FROM PostingStatus WHERE userName = 'Payer'"));
        }
    }
}
