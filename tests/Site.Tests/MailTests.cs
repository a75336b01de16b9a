using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    /// <summary>Mass mail, mail recipients and tracking, reports, noise words, login audit, Excel upload, web service.</summary>
    [Collection("Site")]
    public class MailTests
    {
        readonly SiteFixture site;
        public MailTests(SiteFixture site) { this.site = site; }

        /// <summary>Signs in and follows the menu entry.</summary>
        async Task<Browser> Open(string item, string email = "admin@example.com", string password = "admin")
        {
            var b = await SignInTests.SignIn(site, email, password);
            // Finds the link whose text is exactly the item, escaped so it matches literally. If
            // no link matches, Get receives an empty string.
            await b.Get(Regex.Match(b.Html, "href=\"([^\"]*)\">" + Regex.Escape(item) + "<").Groups[1].Value);
            return b;
        }

        /// <summary>
        /// Matches only bare cells, without attributes, whose whole text fits the pattern.
        /// </summary>
        static string[] Cells(string html, string pattern) =>
            Regex.Matches(html, "<td>(" + pattern + ")</td>").Select(m => m.Groups[1].Value).ToArray();

        int Count(string sql) => Convert.ToInt32(site.Sql("Admin", sql));

        [Fact]
        public async Task MassMailOffersTheTemplatePagesThatExistForEachUserType()
        {
            var b = await Open("Mass mail");
            // The lookahead drops radio buttons that carry "disabled", so only offered template
            // pages are collected.
            string Offered(string list) => string.Join(" ", Regex.Matches(b.Html, "name=\"" + list + "\" value=\"([^\"]*)\"(?! disabled)")
                .Select(m => m.Groups[1].Value));
            string company = Offered("rbCompanyEmailTemplate");
            Assert.Contains("disabled=\"disabled\" /><label for=\"rbCompanyEmailTemplate_0\">", b.Html);
            // Switching the user type replaces the company list with the candidate list, so the
            // company list is read before this.
            await b.PostBack("rbUserType$1", "", ("rbUserType", "1"));
            Assert.DoesNotContain("rbCompanyEmailTemplate", b.Html);
            string candidate = Offered("rbCandidateEmailTemplate");
            Assert.Equal(6, company.Split(' ').Length);
            Assert.Equal(4, candidate.Split(' ').Length);
            // Every offered page must load and still hold the ${Url} and ${Link} placeholders
            // unfilled.
            foreach (string page in (company + " " + candidate).Split(' '))
            {
                string html = await b.Get(site.AdminUrl + page);
                Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
                Assert.Contains("<a href=\"${Url}\">", html);
                Assert.Contains("${Link}", html);
            }
        }

        [Fact]
        public async Task EmailFormatPageExplainsTheContactList()
        {
            var b = await Open("Mass mail");
            await b.Get(Regex.Match(b.Html, "href=\"([^\"]*)\">format<").Groups[1].Value);
            Assert.EndsWith("/Admin/EmailFormat.aspx", b.Url.AbsolutePath);
            Assert.Contains("<tr><th>Name</th><th>E-mail</th><th>Phone</th></tr>", b.Html);
        }

        [Fact]
        public async Task MassMailIsClosedToMailStatusAdmins()
        {
            // INSERT IGNORE lets a repeat run reuse an existing user. The password is stored as
            // SHA2 256, as the sign-in compares it.
            site.Sql("Admin", "INSERT IGNORE INTO CompanyUsers (emailAddress, password, isAdmin, adminUserType) VALUES ('status@example.com', SHA2('status', 256), 1, 3)");
            var b = await SignInTests.SignIn(site, "status@example.com", "status");
            Assert.EndsWith("/Admin/MassMailStatus.aspx", b.Url.AbsolutePath);
            await b.Get("MassMail.aspx");
            Assert.Contains("You can't access this page.", b.Html);
            // The page still renders, but its button is disabled and the noise-word menu is
            // hidden.
            Assert.Matches("name=\"Button1\"[^>]*disabled", b.Html);
            Assert.DoesNotContain("Noise words", b.Html);
        }

        [Fact]
        public async Task MailRecipientsArePagedFilteredAndSetToNA()
        {
            // LPAD pads the number to six digits, so seq 7 gives "rc000007". The one candidate row
            // at status 1 falls outside the filter used below.
            site.Sql("Admin", "INSERT INTO MassMailUsers (sid, usertype, name, emailAddress, template, status) SELECT CONCAT('rc', LPAD(seq, 6, '0')), '0', " +
                "CONCAT('Firm ', seq), 'firm@example.com', 'EmailTemplate/CompanyEmailTemplate3.aspx', 0 FROM seq_1_to_11 UNION ALL " +
                "SELECT 'rd000001', '1', 'Ann', 'ann@example.com', 'EmailTemplate/CandidateEmailTemplate4.aspx', 1");
            var b = await Open("Mail status");
            await b.Click("Button1", ("ddlUserType", "0"), ("ddlCustomerStatus", "0"));
            // Sids come highest first, so the next page ends with the lowest one.
            Assert.Equal(new[] { "rc000011", "rc000010" }, Cells(b.Html, "rc\\d+").Take(2));
            Assert.Contains("<td>Explore...</td>", b.Html);
            await b.PostBack("lbtnNext");
            Assert.Equal("rc000001", Cells(b.Html, "rc\\d+").Last());
            await b.PostBack("lbtnFirst");
            // The Edit command on the first row sets status 3, which moves the row out of the
            // status-0 list.
            await b.PostBack("gvCustomer", "Edit$0");
            Assert.Equal(3, Count("SELECT status FROM MassMailUsers WHERE sid = 'rc000011'"));
            Assert.DoesNotContain("<td>rc000011</td>", b.Html);
        }

        [Fact]
        public async Task OnlyARecipientStillAtSentCanBeSetToNA()
        {
            site.Sql("Admin", "INSERT INTO MassMailUsers (sid, usertype, name, emailAddress, template, status) VALUES " +
                "('rx000001', '1', 'Bo', 'bo@example.com', 'EmailTemplate/CandidateEmailTemplate1.aspx', 2)");
            var b = await Open("Mail status");
            await b.Click("Button1", ("ddlCustomerStatus", "2"));
            await b.PostBack("gvCustomer", "Edit$0");
            // The refusal arrives as a script alert, and the status stays 2.
            Assert.Contains("alert( '此用户状态不能设为NA')", b.Html);
            Assert.Equal(2, Count("SELECT status FROM MassMailUsers WHERE sid = 'rx000001'"));
        }

        [Fact]
        public async Task MailTrackingCountsClicksAndRegistrationsBySourceAndDates()
        {
            // Two rows share one source and day. The other source's row must not appear after
            // filtering.
            site.Sql("Admin", "INSERT INTO MassMailTracking (heardFrom, trackDate, email, lingo, registered) VALUES " +
                "('Northwind Traders', '2023-02-01', 1, 'English', 0), ('Northwind Traders', '2023-02-01', 1, 'Chinese', 1), " +
                "('Northwind Traders', '2023-02-03', 3, 'Chinese', 0), ('Tailspin Partners', '2023-02-02', 2, 'English', 0)");
            var b = await Open("Mail tracking");
            await b.Click("buttonSearch", ("ddnHeardFromList", "Northwind Traders"));
            Assert.Contains("<th rowspan=\"2\">Date</th><th colspan=\"2\">Email 1 Clicked</th>", b.Html);
            // Both rows of that day collapse into one line of per-email and per-language counts.
            Assert.Contains("<td>2023-02-01</td><td>0</td><td>1</td><td>1</td><td>0</td><td>0</td><td>0</td><td>0</td><td>0</td><td>0</td><td>0</td><td>2</td><td>0</td><td>0</td>", b.Html);
            Assert.Equal(new[] { "2023-02-01", "2023-02-03" }, Cells(b.Html, "2023-[^<]*"));
            // The range starts after the first day, so only the last day remains.
            await b.Click("MassMailtrackingControl$Export", ("MassMailtrackingControl$datefromcontrol", "2023-02-02"), ("MassMailtrackingControl$datetocontrol", "2023-02-03"));
            Assert.Equal(new[] { "2023-02-03" }, Cells(b.Html, "2023-[^<]*"));
        }

        [Fact]
        public async Task MailTrackingKeepsItsRowsWhenPaging()
        {
            // 22 rows, one day apart. The second page holds the 21st and 22nd, so the source
            // filter survives the paging postback.
            site.Sql("Admin", "INSERT INTO MassMailTracking (heardFrom, trackDate, email, lingo) SELECT 'Contoso Group/Fabrikam', '2022-01-01' + INTERVAL seq DAY, 1, 'English' FROM seq_1_to_22");
            var b = await Open("Mail tracking");
            await b.Click("buttonSearch", ("ddnHeardFromList", "Contoso Group/Fabrikam"));
            await b.PostBack("MassMailtrackingControl$massmailDataGrid", "Page$2");
            Assert.Equal(new[] { "2022-01-22", "2022-01-23" }, Cells(b.Html, "2022-[^<]*"));
        }

        [Fact]
        public async Task ReportsListMatrixCombinationsLackingEntriesAndFilterThem()
        {
            // Set 701 has no entries, 702 only an inactive one, and 703 an active one. The no-data
            // report should list only 701, and the no-valid-data report only 702.
            site.Sql("Admin", "INSERT INTO ManagementFunction (sid, description) VALUES (701, 'Audit'), (702, 'Design');" +
                "INSERT INTO MatrixDataSet (sid, description, managementFunctionSid) VALUES (701, 'Empty set', 701), (702, 'Idle set', 702), (703, 'Full set', 702);" +
                "INSERT INTO MatrixDataSetJALROFEN (matrixDataSetSid, JALROFENSid, JALROFENKind, isActive) VALUES (702, 1, 'Goals', 0), (703, 1, 'Goals', 1)");
            var b = await Open("Reports");
            Assert.Contains("href=\"http://staging.reportserver.example/reportserver?%2fBrilabex+Reports%2fCandidate+Report&amp;rs:Command=Render\"", b.Html);
            await b.Get(Regex.Match(b.Html, "id=\"rptMatrixComboNoData\" href=\"([^\"]*)\"").Groups[1].Value);
            Assert.Contains("Matrix Combinations with No Special Data Report", b.Html);
            var sets = Cells(b.Html, "(?:Empty|Idle|Full) set");
            Assert.Contains("Empty set", sets);
            Assert.DoesNotContain("Idle set", sets);
            await b.Get("MatrixCombo.aspx?rpt=novaliddata");
            sets = Cells(b.Html, "(?:Empty|Idle|Full) set");
            Assert.Contains("Idle set", sets);
            Assert.DoesNotContain("Full set", sets);
            await b.Click("btnReport", ("chkJalrofen2", "on"));
            Assert.Contains("<td>Responsibilities</td><td>703</td>", b.Html);
            await b.Click("btnFilter", ("FilterColumnsList", "managementFunction"), ("FilterOperaterList", " = "), ("FilterStrTextBox", "Audit"));
            Assert.Equal(new[] { "Empty set", "Empty set" }, Cells(b.Html, "(?:Empty|Idle|Full) set"));
        }

        [Fact]
        public async Task NoiseWordsAreAddedEditedAndRemoved()
        {
            var b = await Open("Noise words");
            await b.Click("btnAdd");
            Assert.Contains("ADD MODE", b.Html);
            await b.Click("btnSubmit", ("txtName", "lorem"));
            Assert.EndsWith("/Words/NoiseWords.aspx", b.Url.AbsolutePath);
            // Group 1 is the first postback link in the word's row (edit) and group 2 the second
            // (remove). Singleline lets the search cross line breaks.
            string Link(string word, int n) => Regex.Match(b.Html, "<td>" + word + "</td><td>\\s*<a[^>]*__doPostBack\\(&#39;([^&]*)&#39;(?:.*?__doPostBack\\(&#39;([^&]*)&#39;)?", RegexOptions.Singleline).Groups[n].Value;
            await b.PostBack(Link("lorem", 1));
            Assert.Contains("EDIT MODE", b.Html);
            await b.Click("btnSubmit", ("txtName", "ipsum"));
            Assert.DoesNotContain("<td>lorem</td>", b.Html);
            await b.PostBack(Link("ipsum", 2));
            Assert.Contains("Remove the word \"<span id=\"lblName\">ipsum</span>\"?", b.Html);
            await b.Click("btnSubmit");
            Assert.EndsWith("/Words/NoiseWords.aspx", b.Url.AbsolutePath);
            Assert.DoesNotContain("<td>ipsum</td>", b.Html);
            // Neither word remains, so the rename replaced the old word instead of copying it.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM NoiseWords WHERE description IN ('lorem', 'ipsum')"));
        }

        [Fact]
        public async Task EmptyOrRepeatedNoiseWordIsRefused()
        {
            site.Sql("Admin", "INSERT INTO NoiseWords (description) VALUES ('dolor')");
            var b = await Open("Noise words");
            await b.Click("btnAdd");
            await b.Click("btnSubmit", ("txtName", ""));
            Assert.Contains("<span id=\"RequiredFieldValidator1\" style=\"color:Red;\">", b.Html);
            await b.Click("btnSubmit", ("txtName", "dolor"));
            // A duplicate keeps the user on the edit page, and no empty word was stored.
            Assert.EndsWith("/Words/NoiseWordEdit.aspx", b.Url.AbsolutePath);
            Assert.Contains("Noise word\" dolor\" already exist!", b.Html);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM NoiseWords WHERE description IN ('dolor', '')"));
        }

        [Fact]
        public async Task RefusedAndSuccessfulSignInsAreWrittenToTheLoginAudit()
        {
            // Clearing the audit leaves only the refused sign-in and then the one made by Open, in
            // that order.
            site.Sql("Admin", "DELETE FROM LoginAudit");
            await SignInTests.SignIn(site, "admin@example.com", "wrong");
            var b = await Open("Login audit");
            Assert.Equal(new[] { "0 0 0 0", "1 1 1 1" }, Regex.Matches(b.Html, "<td>(\\d+)</td><td>admin@example.com</td><td>(\\w+)</td><td>(\\w+)</td><td>(\\w+)</td>")
                .Select(m => string.Join(" ", m.Groups.Cast<Group>().Skip(1))));
        }

        [Fact]
        public async Task LoginAuditIsFilteredByDatesAndTextSortedAndPaged()
        {
            // seq % 5 is zero every fifth row, picking "lee": seq 5 gives lee5 and seq 4 gives
            // kim4. Each row falls at 10:00 on the day after its seq's offset.
            site.Sql("Admin", "DELETE FROM LoginAudit; INSERT INTO LoginAudit (LoggedInSid, EmailAddress, loginSuccess, loggedDate) SELECT seq, " +
                "CONCAT(IF(seq % 5, 'kim', 'lee'), seq, '@example.com'), 1, '2021-06-01 10:00' + INTERVAL seq DAY FROM seq_1_to_25");
            var b = await Open("Login audit");
            string[] Rows() => Cells(b.Html, "(?:kim|lee)\\d+@example.com");
            // The first page holds 20 of the 25 rows.
            Assert.Equal(20, Rows().Length);
            // The next-page link is rendered with the text "&gt;".
            await b.PostBack(Regex.Match(b.Html, "__doPostBack\\(&#39;(browseLoginAuditDataGrid[^&]*)&#39;[^>]*>&gt;<").Groups[1].Value);
            // The second page holds seq 21 to 25 in ascending order, so the fourth is 24.
            Assert.Equal("kim24@example.com", Rows()[3]);
            // The range yields seq 4 through 10, so the end day counts in full, past midnight.
            await b.Click("buttonRefresh", ("DateFrom", "2021-06-05"), ("DateTo", "2021-06-11"));
            Assert.Equal(new[] { "kim4@example.com", "lee5@example.com", "kim6@example.com", "kim7@example.com", "kim8@example.com", "kim9@example.com", "lee10@example.com" }, Rows());
            await b.Click("FilterButton", ("FilterColumnsList", "[EmailAddress]"), ("FilterOperaterList", " Like "), ("FilterStrTextBox", "lee"));
            Assert.Equal(new[] { "lee5@example.com", "lee10@example.com" }, Rows());
            await b.PostBack("browseLoginAuditDataGrid$ctl01$ctl02");
            // The sort is by text, so "lee10" comes before "lee5".
            Assert.Equal(new[] { "lee10@example.com", "lee5@example.com" }, Rows());
            Assert.Contains("<span id=\"lblSortBy\">EmailAddress</span>", b.Html);
        }

        [Fact]
        public async Task ExcelUploadShowsItsChoicesAndStopsAtTheOleDbRead()
        {
            var b = await Open("Excel upload");
            Assert.Contains("<input name=\"filePathAndName\" id=\"filePathAndName\" type=\"file\" />", b.Html);
            // A file upload needs multipart, so every form field, including view state, is copied
            // for the postback to be accepted.
            var form = new MultipartFormDataContent();
            foreach (var (name, value) in b.Fields()) form.Add(new StringContent(value), name);
            form.Add(new StringContent("Go"), "go");
            form.Add(new ByteArrayContent(Encoding.ASCII.GetBytes("not a workbook")), "filePathAndName", "mail-tests.xls");
            // Shares the cookies so the request carries the signed-in session.
            using var client = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies });
            string html = await (await client.PostAsync(b.Url, form)).Content.ReadAsStringAsync();
            Assert.Contains("<b>Error Message: </b>OleDb is not implemented.", html);
        }

        async Task<string> Soap(string op, string body = "")
        {
            // SOAP 1.1 needs the operation's namespace in the body and the quoted SOAPAction
            // header to match it.
            string envelope = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                $"<soap:Body><{op} xmlns=\"http://tempuri.org/\">{body}</{op}></soap:Body></soap:Envelope>";
            var content = new StringContent(envelope, Encoding.UTF8, "text/xml");
            content.Headers.Add("SOAPAction", $"\"http://tempuri.org/{op}\"");
            using var client = new HttpClient();
            return await (await client.PostAsync(site.AdminUrl + "WebService/SciRecAdmin.asmx", content)).Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task WebServiceSignsInAndReadsAndWritesADataSetUnderItsLock()
        {
            site.Sql("Admin", "INSERT INTO ManagementFunction (sid, description) VALUES (801, 'Logistics');" +
                "INSERT INTO MatrixDataSet (sid, description, managementFunctionSid, levelOfPositionSid) VALUES (801, 'Common', 801, 801)");
            // A wrong password returns 0. A right one returns the user's sid, which is sent as
            // createdBy below.
            Assert.Contains("<LoginUserResult>0</LoginUserResult>", await Soap("LoginUser", "<email>admin@example.com</email><password>wrong</password>"));
            string sid = Regex.Match(await Soap("LoginUser", "<email>admin@example.com</email><password>admin</password>"), "<LoginUserResult>(\\d+)<").Groups[1].Value;
            Assert.NotEqual("0", sid);
            string list = await Soap("GetManagementFunctionList");
            Assert.Contains("<anyType xsi:type=\"MatrixEntity2\"><Sid>0</Sid><Description>*** Select Management Function ***</Description></anyType>", list);
            Assert.Contains("<Sid>801</Sid><Description>Logistics</Description>", list);
            string combination = "<managementFunctionSid>801</managementFunctionSid><levelOfPositionSid>801</levelOfPositionSid><businessFunctionSid>0</businessFunctionSid><industrySid>0</industrySid>";
            // Taking the exclusive lock on a combination with no entries returns an empty result
            // and no message.
            Assert.Contains("<GetAllGWRByResult /><message />", await Soap("GetAllGWRBy", "<exclusiveLock>true</exclusiveLock>" + combination + $"<createdBy>{sid}</createdBy>"));
            string entry = $"<anyType xsi:type=\"JALROFENEntity2\"><Sid>0</Sid><MatrixDataSetSid>801</MatrixDataSetSid><Kind>Goals</Kind><Description>Cut costs</Description><IsDisplayed>true</IsDisplayed><SubCategorySid>0</SubCategorySid><CreatedBy>{sid}</CreatedBy></anyType>";
            Assert.Contains("<PutGWRResult>true</PutGWRResult><message>1 entries saved.</message>", await Soap("PutGWR", $"<jalrofen>{entry}</jalrofen>"));
            // A read without the lock works while the lock is held.
            Assert.Contains("<Kind>Goals</Kind><Description>Cut costs</Description><IsDisplayed>true</IsDisplayed>",
                await Soap("GetAllGWRBy", "<exclusiveLock>false</exclusiveLock>" + combination + $"<createdBy>{sid}</createdBy>"));
            // Another user asking for the lock is refused, and the message names the holder.
            Assert.Contains("<GetAllGWRByResult /><message>The data set is locked by admin@example.com.</message>",
                await Soap("GetAllGWRBy", "<exclusiveLock>true</exclusiveLock>" + combination + "<createdBy>999</createdBy>"));
            Assert.Contains("<managementFunctionSid>801</managementFunctionSid><levelOfPositionSid>801</levelOfPositionSid>",
                await Soap("GetMatrixDetail", $"<matrixDataSetSid>801</matrixDataSetSid><lockedBy>{sid}</lockedBy>"));
            Assert.Contains("<Description>Cut costs</Description>", await Soap("GetGWR"));
        }
    }
}
