using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// The tests of the "Site" collection share the fixture and run one at a time, so the seeded
    /// rows stay shared.
    /// </summary>
    [Collection("Site")]
    public class PostingTests
    {
        readonly SiteFixture site;

        // Postings of May 2031: 9100 (20th) and 9101 (19th) of Zeta Works, 9111-9131 ("Clerk A".."Clerk U",
        // 1st, 9111 closed) and 9140 (July) of Omega Shops. 9100 has lists and candidates; 9101 is the reward test's.
        public PostingTests(SiteFixture site)
        {
            this.site = site;
            // xUnit builds a new instance for every test, so the seed runs only while posting 9100
            // is missing.
            if (Convert.ToInt32(site.Sql("Admin", "SELECT COUNT(*) FROM Position WHERE positionSid = 9100")) > 0) return;
            // seq_1_to_21 yields 1 to 21, and CHAR(64 + seq) turns 1 into "A" and 21 into "U".
            // Each clerk is created seq hours into the day, so 9131 is the newest clerk. Only seq
            // 1 is closed, with status 2.
            site.Sql("Admin", @"
INSERT INTO Company (companySid, name, description) VALUES (910, 'Zeta Works', 'Builds bridges.'), (911, 'Omega Shops', '');
INSERT INTO CompanyUsers (companyUserSid, companySid, emailAddress, firstName, lastName, password) VALUES (910, 910, 'kim@zeta.example', 'Kim', 'Lee', 'x');
INSERT INTO Position (positionSid, companySid, createdBy, positionName, summaryPositionTitle, creationDate, baseValue,
  managementFunctionSid, industrySid, directSupervisor, size, annualBaseSalary, currencyName, goalsAndRequirements)
VALUES (9100, 910, 910, 'Structural Engineer', 'Lead Structural Engineer', '2031-05-20', 250, 4, 2, 'Chief Engineer', 1, 80000, 'EUR', 'Design spans.'),
  (9101, 910, 910, 'Site Manager', '', '2031-05-19', 250, 3, 1, '', 0, 0, '', '');
INSERT INTO Position (positionSid, companySid, positionName, creationDate, statusSid, closedDate)
  SELECT 9110 + seq, 911, CONCAT('Clerk ', CHAR(64 + seq)), '2031-05-01' + INTERVAL seq HOUR, IF(seq = 1, 2, 1), IF(seq = 1, '2031-05-30', NULL) FROM seq_1_to_21;
INSERT INTO Position (positionSid, companySid, positionName, creationDate) VALUES (9140, 911, 'Clerk Z', '2031-07-01');
INSERT INTO PositionItem VALUES (9100, 'Objective', 1, 'Open the new span'), (9100, 'Geography', 2, 'Europe');
INSERT INTO PositionCandidate VALUES (9100, 501, 1, 95, 'Invited', 1), (9100, 502, 2, 80, '', 0);");
        }

        /// <summary>The target of the postback link or button with this text.</summary>
        static string Target(Browser b, string text, int nth = 0) =>
            Regex.Matches(b.Html, @"(?:__doPostBack|WebForm_DoPostback)\((?:&quot;|&#39;|')([^&']+)[^>]*>" + Regex.Escape(text) + "<")[nth].Groups[1].Value;

        /// <summary>
        /// A digit cell followed by a cell that starts with a four-digit year is a report row's id,
        /// not some other number.
        /// </summary>
        static string[] ReportIds(Browser b) => Regex.Matches(b.Html, @"<td>(\d+)</td><td>\d{4}-").Select(m => m.Groups[1].Value).ToArray();

        /// <summary>
        /// The value attribute uses single quotes here.
        /// </summary>
        static string[] SpecIds(Browser b) => Regex.Matches(b.Html, @"name=""SelectedJobSid"" value='(\d+)'").Select(m => m.Groups[1].Value).ToArray();

        /// <summary>Signs in, follows the menu to the posting report and shows the range.</summary>
        async Task<Browser> Report(string from, string to, string status = "0")
        {
            // Status "0" shows every status.
            var b = await SignInTests.SignIn(site);
            await b.Get(Regex.Match(b.Html, "href=\"([^\"]*)\">Postings<").Groups[1].Value);
            await b.Click("btnSubmit", ("DateFrom", from), ("DateTo", to), ("ddlStatus", status));
            return b;
        }

        [Fact]
        public async Task ReportShowsTheRangeNewestFirstSortsPagesAndFiltersByStatus()
        {
            var b = await Report("2031-05-01", "2031-05-31");
            // 23 seeded postings fall in the range (9100, 9101 and 21 clerks), and the first page
            // shows 20 of them.
            Assert.Equal(20, ReportIds(b).Length);
            Assert.Equal(new[] { "9100", "9101", "9131" }, ReportIds(b).Take(3));
            Assert.Contains("<td>Structural Engineer</td><td>Zeta Works</td><td>Kim Lee</td><td>250.00</td><td>Open</td>", b.Html);
            await b.PostBack(Target(b, "Job title"));
            // Sorting by job title ascending puts "Clerk A" (9111) first.
            Assert.Equal("9111", ReportIds(b)[0]);
            await b.PostBack(Target(b, "2"));
            // Page 2 holds the last 3 of the 23 by title: "Clerk U", then the two postings whose
            // titles start with S.
            Assert.Equal(new[] { "9131", "9101", "9100" }, ReportIds(b));
            await b.Click("btnSubmit", ("ddlStatus", "2"));
            // Status 2 leaves only the closed posting, which also shows its closing day.
            Assert.Equal(new[] { "9111" }, ReportIds(b));
            Assert.Contains(">Closed</a>", b.Html);
            Assert.Contains("<td>2031-05-30</td>", b.Html);
        }

        [Fact]
        public async Task ReversedDateRangeIsRefused()
        {
            var b = await Report("2031-05-31", "2031-05-01");
            Assert.Contains("id=\"DateRangeValidator\" style=\"color:Red;\">", b.Html);
            Assert.Empty(ReportIds(b));
            // An empty start date is refused the same way.
            await b.Click("btnSubmit", ("DateFrom", ""), ("DateTo", "2031-05-31"));
            Assert.Contains("id=\"DateRangeValidator\" style=\"color:Red;\">", b.Html);
        }

        [Fact]
        public async Task ReportFilterNarrowsTheRowsByTextOrDay()
        {
            var b = await Report("2031-05-01", "2031-05-31");
            // Starting from page 2 checks that filtering shows the match rather than an empty
            // second page.
            await b.PostBack(Target(b, "2"));
            await b.Click("JobPostingReport1$FilterButton", ("JobPostingReport1$FilterColumnsList", "[jobTitle]"),
                ("JobPostingReport1$FilterOperaterList", " Like "), ("JobPostingReport1$FilterStrTextBox", "engineer"));
            Assert.Equal(new[] { "9100" }, ReportIds(b));
            await b.Click("JobPostingReport1$FilterButton", ("JobPostingReport1$FilterColumnsList", "[creationDate]"),
                ("JobPostingReport1$FilterOperaterList", " = "), ("JobPostingReport1$FilterStrTextBox", "2031-05-19"));
            Assert.Equal(new[] { "9101" }, ReportIds(b));
        }

        [Fact]
        public async Task ReportLinksOpenThePostingsPages()
        {
            foreach (var (link, page, shown) in new[] {
                ("Requirements", "JobRequirementDisplay", new[] { "Lead Structural Engineer", "Greater than 1000 Employees", "Europe", "Chief Engineer", "80000.00" }),
                ("Summary", "JobFreeFormSummary", new[] { "Structural Engineer", "Builds bridges.", "Design spans.", "http://localhost/En/UI/candidate/CandidateLoginForm.aspx?positionSid=9100" }),
                ("Details", "JobSummary", new[] { "Zeta Works", "Kim Lee", "Open", "Open the new span", "80000.00</span> <span id=\"JobSummary1_lblCurrencyName\">EUR" }),
                ("Applicants", "JobApplicants", new[] { "9100</span>: <span id=\"JobApplicants1_lblJobPositionName\">Lead Structural Engineer" }),
                ("Short list", "CandidateShortList", new[] { "Candidates: <span id=\"CandidateShortList1_lblPositionCounts\">1<", "<td>501</td><td>95</td><td>Invited</td>" }),
                ("Long list", "CandidateLongList", new[] { "Candidates: <span id=\"CandidateLongList1_lblPositionCounts\">2<", "<td>502</td><td>80</td>" }) })
            {
                // A range of one day leaves only 9100. Each link leaves the report page, so every
                // link starts from a fresh report.
                var b = await Report("2031-05-20", "2031-05-20");
                await b.PostBack(Target(b, link));
                Assert.EndsWith("/Admin/Job/" + page + ".aspx?positionSid=9100", b.Url.PathAndQuery);
                foreach (var text in shown) Assert.Contains(text, b.Html);
            }
            var c = await SignInTests.SignIn(site);
            // This page is opened directly, since the report offers no link to it.
            await c.Get(site.AdminUrl + "Job/JobSummary2.aspx?positionSid=9100");
            Assert.Contains("Lead Structural Engineer", c.Html);
        }

        [Fact]
        public async Task RewardIsEditedFromThePostingSummary()
        {
            // The test saves a new reward, so the posting is reset first; the seed is not run
            // again.
            site.Sql("Admin", "UPDATE Position SET baseValue = 250, calculateReward = 0 WHERE positionSid = 9101");
            var b = await Report("2031-05-19", "2031-05-19");
            await b.PostBack(Target(b, "Reward"));
            await b.Get(Regex.Match(b.Html, "href=\"([^\"]*)\">Edit reward<").Groups[1].Value);
            // The reward is shown with two decimals.
            Assert.Equal("250.00", b.Fields()["EditRewards1$txtJobReward"]);
            await b.Click("EditRewards1$btnSave", ("EditRewards1$txtJobReward", "300"), ("EditRewards1$calculate", "rdoCalculate"));
            Assert.EndsWith("/Admin/Job/JobSummary.aspx?positionSid=9101", b.Url.PathAndQuery);
            // CONCAT of the decimal column keeps both decimals, and the flag follows after the
            // space.
            Assert.Equal("300.00 1", site.Sql("Admin", "SELECT CONCAT(baseValue, ' ', calculateReward) FROM Position WHERE positionSid = 9101"));
        }

        [Fact]
        public async Task RewardThatIsNoAmountIsRefusedAndAZeroRewardIsSavedAsCalculated()
        {
            site.Sql("Admin", "UPDATE Position SET baseValue = 0, calculateReward = 0 WHERE positionSid = 9101");
            var b = await SignInTests.SignIn(site);
            await b.Get(site.AdminUrl + "Job/EditRewards.aspx?PositionID=9101");
            // With a reward of 0, the calculate choice is not offered.
            Assert.DoesNotContain("EditRewards1$calculate", b.Html);
            await b.Click("EditRewards1$btnSave", ("EditRewards1$txtJobReward", "12x"));
            Assert.Contains("id=\"EditRewards1_RegularExpressionValidator1\" style=\"color:Red;\">", b.Html);
            // The refused value leaves the row unchanged.
            Assert.Equal("0.00 0", site.Sql("Admin", "SELECT CONCAT(baseValue, ' ', calculateReward) FROM Position WHERE positionSid = 9101"));
            await b.Click("EditRewards1$btnSave", ("EditRewards1$txtJobReward", "75.5"));
            // No calculate choice was posted, and the reward is still saved as calculated.
            Assert.Equal("75.50 1", site.Sql("Admin", "SELECT CONCAT(baseValue, ' ', calculateReward) FROM Position WHERE positionSid = 9101"));
        }

        [Fact]
        public async Task JobSpecSearchFindsByIdTextCompanyFunctionAndIndustryAndPages()
        {
            var b = await SignInTests.SignIn(site);
            // The link text is encoded as &amp; in the page.
            await b.Get(Regex.Match(b.Html, "href=\"([^\"]*)\">Search &amp; Create<").Groups[1].Value);
            await b.Click("btnSearchByJobId", ("searchJobId", "9100"));
            Assert.Equal(new[] { "9100" }, SpecIds(b));
            await b.Click("btnSearchByText", ("searchText", "structural"));
            Assert.Equal(new[] { "9100" }, SpecIds(b));
            // Function 4 and industry 2 are 9100's seeded values. Other postings can match them
            // too, so Contains is used.
            await b.Click("btnSearchByManagementFunction", ("searchManagementFunctionList", "4"));
            Assert.Contains("9100", SpecIds(b));
            await b.Click("btnSearchByIndustry", ("searchIndustryList", "2"));
            Assert.Contains("9100", SpecIds(b));
            await b.Click("btnSearchByCompany", ("searchCompanyList", "911"));
            // Company 911 has 22 postings (21 clerks and 9140). At 10 per page the pages hold 10,
            // 10 and 2.
            Assert.Equal(10, SpecIds(b).Length);
            await b.PostBack(Target(b, "3"));
            // Page 3 holds the 21st and 22nd postings in sid order.
            Assert.Equal(new[] { "9131", "9140" }, SpecIds(b));
        }

        [Fact]
        public async Task JobSpecSearchExplainsWrongInputAndNoMatchAndListsTheTargetCompanysUsers()
        {
            var b = await SignInTests.SignIn(site);
            await b.Get(site.AdminUrl + "Job/CopyJobSpecs.aspx");
            await b.Click("btnSearchByJobId", ("searchJobId", "abc"));
            Assert.Contains("Please enter a numeric job id.", b.Html);
            await b.Click("btnSearchByText", ("searchText", "no such posting"));
            Assert.Contains("No job specs found.", b.Html);
            await b.Click("btnSearchByCompany", ("searchCompanyList", "910"));
            // Changing the target company posts back with the chosen spec. The page lists that
            // company's users and keeps the selected sid.
            await b.PostBack("copyCompanyList", "", ("copyCompanyList", "910"), ("SelectedJobSid", "9100"));
            Assert.Contains("<option value=\"910\">Kim Lee</option>", b.Html);
            Assert.Contains("id=\"lblSelectedJobSid\">9100<", b.Html);
        }
    }
}
