using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, never in parallel.
    /// </summary>
    [Collection("Site")]
    public class CandidateTests
    {
        const string Grid = "moduleCandidate$browseCandidateDataGrid$";
        readonly SiteFixture site;
        public CandidateTests(SiteFixture site) { this.site = site; }

        /// <summary>Adds a candidate named "first last" and returns its id.</summary>
        int Candidate(string first, string last, bool purchased = false) => Convert.ToInt32(site.Sql("Admin",
            "INSERT INTO Candidate (firstName, lastName, emailAddress, password, isPurchased) VALUES (@f, @l, @e, 'secret', @p); SELECT LAST_INSERT_ID()",
            ("@f", first), ("@l", last), ("@e", first.ToLower() + "@example.com"), ("@p", purchased)));

        /// <summary>Adds a job and an application of the candidate to it with the reward; returns the job's id.</summary>
        int Applied(int candidate, string job, decimal reward = 0)
        {
            int position = Convert.ToInt32(site.Sql("Admin", "INSERT INTO Position (positionName) VALUES (@n); SELECT LAST_INSERT_ID()", ("@n", job)));
            // The reward is stored per application, so a candidate's balance is the sum over the
            // jobs.
            site.Sql("Admin", "INSERT INTO OpenJobStatus (candidateSid, positionSid, appliedDate, reward) VALUES (@c, @p, '2024-03-01', @r)",
                ("@c", candidate), ("@p", position), ("@r", reward));
            return position;
        }

        /// <summary>
        /// Finds the menu anchor whose text is the title, bold or not, and follows its HTML-decoded
        /// href. If no anchor matches, the href is empty and the current page is reloaded.
        /// </summary>
        static Task Menu(Browser b, string title) =>
            b.Get(WebUtility.HtmlDecode(Regex.Match(b.Html, "<a href=\"([^\"]*)\">(<b>)?" + Regex.Escape(title) + "<").Groups[1].Value));

        /// <summary>The __doPostBack target of the link showing the text.</summary>
        static string Link(Browser b, string text) =>
            Regex.Match(b.Html, @"__doPostBack\(&#39;([^&]*)&#39;,&#39;&#39;\)"">" + Regex.Escape(text) + "<", RegexOptions.RightToLeft).Groups[1].Value;

        /// <summary>
        /// The row's naming segment from its link target: "...$browseCandidateDataGrid$ctl03$..."
        /// gives "ctl03", from which the row's own field names are built.
        /// </summary>
        static string Row(Browser b, string name) => Regex.Match(Link(b, name), @"\$(ctl\d+)\$").Groups[1].Value;

        /// <summary>
        /// The operator is posted as the list's value, spaces included.
        /// </summary>
        static Task Filter(Browser b, string column, string op, string text) => b.Click("moduleCandidate$FilterButton",
            ("moduleCandidate$FilterColumnsList", column), ("moduleCandidate$FilterOperaterList", op), ("moduleCandidate$FilterStrTextBox", text));

        object IsDeleted(int id) => site.Sql("Admin", "SELECT isDeleted FROM Candidate WHERE candidateSid = @c", ("@c", id));

        [Fact]
        public async Task BrowseFiltersAndSavesTickedDeletions()
        {
            int keep = Candidate("Ada", "Filterkeep"), gone = Candidate("Abe", "Filtergone"), other = Candidate("Ann", "Elsewhere");
            var b = await SignInTests.SignIn(site);
            await Menu(b, "Browse candidates");
            // "Filter" matches Filterkeep and Filtergone but not Elsewhere, so the grid shows the
            // first two only.
            await Filter(b, "[Name]", " Like ", "Filter");
            Assert.Contains("Ada Filterkeep", b.Html);
            Assert.DoesNotContain("Ann Elsewhere", b.Html);
            // Only Abe's box is ticked; the other rows' boxes are not sent, as unticked boxes
            // never are.
            await b.Click("btnDelete", (Grid + Row(b, "Abe Filtergone") + "$isDeleted", "on"));
            Assert.Equal(true, IsDeleted(gone));
            Assert.Equal(false, IsDeleted(keep));
            // Back on the list, which keeps the filter it had.
            Assert.EndsWith("/Candidate/BrowseCandidate.aspx", b.Url.AbsolutePath);
            Assert.Contains("Ada Filterkeep", b.Html);
            Assert.DoesNotContain("Abe Filtergone", b.Html);
            Assert.DoesNotContain("Ann Elsewhere", b.Html);
        }

        [Fact]
        public async Task IsDeletedFilterShowsTheDeletedOnesToRestoreOnEachPage()
        {
            int a = Candidate("Dora", "Deleted"), c = Candidate("Cleo", "Cvdeleted", purchased: true);
            site.Sql("Admin", "UPDATE Candidate SET isDeleted = 1 WHERE candidateSid IN (@a, @c)", ("@a", a), ("@c", c));
            var b = await SignInTests.SignIn(site);
            foreach (var (page, name, id) in new[] { ("Browse candidates", "Dora Deleted", a), ("CV writers", "Cleo Cvdeleted", c) })
            {
                await Menu(b, page);
                string path = b.Url.AbsolutePath;
                Assert.DoesNotContain(name, b.Html);
                // For this filter the page relabels its button "Submit Restorations" and lists the
                // deleted candidates.
                await Filter(b, "[isDeleted]", "0", "");
                Assert.Equal(path, b.Url.AbsolutePath);
                Assert.Contains("value=\"Submit Restorations\"", b.Html);
                // The deleted list shows its boxes ticked. The test posts an empty value for this
                // row's box and expects the candidate restored and gone from the list.
                await b.Click("btnDelete", (Grid + Row(b, name) + "$isDeleted", ""));
                Assert.Equal(false, IsDeleted(id));
                Assert.Equal(path, b.Url.AbsolutePath);
                Assert.DoesNotContain(name, b.Html);
            }
        }

        [Fact]
        public async Task BrowseSortsPagesAndOpensSummaries()
        {
            // The 25 Pat candidates are added in descending order, so the name sort, not the
            // insert order, has to put Pat00 first. "Job" sorts ahead of every "Pat".
            for (int i = 24; i >= 0; i--) Candidate("Pat" + i.ToString("00"), "Pager");
            int sid = Candidate("Job", "Pager");
            int job = Applied(sid, "Pager job");
            var b = await SignInTests.SignIn(site);
            await Menu(b, "Browse candidates");
            await Filter(b, "[Name]", " Like ", "Pager");
            await b.PostBack(Link(b, "Name"));
            Assert.Contains("Sorted by: <span id=\"moduleCandidate_lblSortBy\">Name</span>", b.Html);
            // Sorted by name, Job Pager comes before Pat00, and with 26 rows Pat24 is off page 1.
            Assert.True(b.Html.IndexOf("Job Pager") < b.Html.IndexOf("Pat00 Pager"));
            Assert.DoesNotContain("Pat24 Pager", b.Html);
            await b.PostBack(Link(b, "2"));
            // Page 2 holds later Pats only; Pat00 stays on page 1.
            Assert.Matches("Pat[0-2][0-9] Pager", b.Html);
            Assert.DoesNotContain("Pat00 Pager", b.Html);
            // Filtering down to one candidate leaves that row's links, so the job's number is not
            // confused with a pager link of the same text.
            await Filter(b, "[CandidateID]", " = ", sid.ToString());
            await b.PostBack(Link(b, "Job Pager"));
            Assert.Equal("/Admin/Candidate/CandidateSummary.aspx?canSid=" + sid, b.Url.PathAndQuery);
            await Menu(b, "Browse candidates");
            await Filter(b, "[CandidateID]", " = ", sid.ToString());
            await b.PostBack(Link(b, job.ToString()));
            Assert.Equal("/Admin/Job/JobSummary2.aspx?positionSid=" + job, b.Url.PathAndQuery);
        }

        [Fact]
        public async Task CvWritersListsBuyersAndSavesARemark()
        {
            int id = Candidate("Cora", "Cvwriter", purchased: true);
            Candidate("Carl", "Notbuyer");
            var b = await SignInTests.SignIn(site);
            await Menu(b, "CV writers");
            await Filter(b, "[Name]", " Like ", "C");
            Assert.Contains("Cora Cvwriter", b.Html);
            Assert.DoesNotContain("Carl Notbuyer", b.Html);
            string row = Grid + Row(b, "Cora Cvwriter");
            await b.Click(row + "$btnAccept", (row + "$txtRemarks", "Needs a cover letter"));
            Assert.Equal("Needs a cover letter", site.Sql("Admin", "SELECT remarks FROM Candidate WHERE candidateSid = @c", ("@c", id)));
        }

        [Fact]
        public async Task SummaryShowsDetailsResumeAppliedJobsAndChangesStatus()
        {
            int id = Candidate("Sue", "Summary");
            int job = Applied(id, "Summary engineer", 7.5m);
            // LAST_INSERT_ID() in the item insert takes the id of the experience row added just
            // before it, so these statements must stay in this order.
            site.Sql("Admin", @"INSERT INTO CandidateQualification (candidateSid, gradYear, schoolProgName, degreeName) VALUES (@c, 1999, 'North College', 'BSc');
                INSERT INTO CandidateProExperience (candidateSid, fromMonth, fromYear, parentCompanyName, hiringDeptName, positionName) VALUES (@c, '03', '2004', 'Acme Group', 'Acme Labs', 'Lab head');
                INSERT INTO CandidateProExperienceItem VALUES (LAST_INSERT_ID(), 'Achievement', 'Doubled output');
                INSERT INTO CandidateItem VALUES (@c, 'WinningAttribute', 'Persistent');", ("@c", id));
            var b = await SignInTests.SignIn(site);
            await Menu(b, "Browse candidates");
            await Filter(b, "[Name]", " = ", "Sue Summary");
            await b.PostBack(Link(b, "Sue Summary"));
            Assert.Contains("<span id=\"candidateEmail\">sue@example.com</span>", b.Html);
            // 7.5m is shown with two decimals.
            Assert.Contains("<span id=\"currentRewardBalance\">7.50</span>", b.Html);
            Assert.Contains(">No Resume Uploaded</a>", b.Html);
            await b.PostBack("viewSciRecResume");
            // Built from fromMonth '03' and fromYear '2004' with no end date.
            foreach (var text in new[] { "North College", "03/2004 to present", "<B>Lab head</B>", "Doubled output", "Persistent" })
                Assert.Contains(text, b.Html);
            // Without compensation data the panel is not rendered at all.
            Assert.DoesNotContain("pnlCompensation", b.Html);
            await b.PostBack("viewApplicationHistory");
            Assert.Contains("<a href=\"../Job/JobSummary.aspx?positionSid=" + job + "\">Summary engineer</a>", b.Html);
            // Status 1 is the value shown as "Pending" in the list.
            await b.Click("btnSubmit", ("ddlSubmitStatus", "1"));
            Assert.Equal(1, site.Sql("Admin", "SELECT status FROM Candidate WHERE candidateSid = @c", ("@c", id)));
            Assert.Contains("<option selected=\"selected\" value=\"1\">Pending</option>", b.Html);
        }

        [Fact]
        public async Task CandidateWithoutApplicationsSaysSo()
        {
            int id = Candidate("Nora", "Noapps");
            var b = await SignInTests.SignIn(site);
            await b.Get(site.AdminUrl + "Candidate/CandidateSummary.aspx?canSid=" + id);
            await b.PostBack("viewApplicationHistory");
            Assert.Contains("The candidate has not applied to any job.", b.Html);
        }

        [Fact]
        public async Task OctopusMembershipShowsTheCredentials()
        {
            int id = Candidate("Otto", "Octopus");
            site.Sql("Admin", "INSERT INTO OctopusMembershipCredentials VALUES (@c, 'CARD-7', 'LOY-7', 'ID-7', 'PASS-7')", ("@c", id));
            var b = await SignInTests.SignIn(site);
            await b.Get(site.AdminUrl + "Candidate/Octopus/OctopusMembership.aspx?candidateSid=" + id);
            foreach (var (label, value) in new[] { ("lblCardNumber", "CARD-7"), ("lblLoyaltyNumber", "LOY-7"), ("lblIdentityNumber", "ID-7"), ("lblPassportNumber", "PASS-7") })
                Assert.Contains($"<span id=\"{label}\">{value}</span>", b.Html);
            // A candidate with no credentials row gets empty labels rather than an error.
            await b.Get(site.AdminUrl + "Candidate/Octopus/OctopusMembership.aspx?candidateSid=" + Candidate("Nina", "Nocard"));
            Assert.Contains("<span id=\"lblCardNumber\"></span>", b.Html);
        }

        [Fact]
        public async Task RewardsAreListedShownAndIssued()
        {
            int id = Candidate("Rita", "Rewarded"), none = Candidate("Ned", "Noreward");
            Applied(id, "Reward job one", 10.25m);
            Applied(id, "Reward job two", 2.25m);
            // This application keeps the default reward of 0, so Ned is not in the reconciliation
            // list.
            Applied(none, "Unpaid job");
            var b = await SignInTests.SignIn(site);
            await Menu(b, "Rewards reconciliation");
            Assert.Contains("Rita Rewarded", b.Html);
            Assert.DoesNotContain("Ned Noreward", b.Html);
            // The first postback link after Rita's name in the list.
            await b.PostBack(Regex.Match(b.Html, @"Rita Rewarded</a>.*?__doPostBack\(&#39;([^&]*)&#39;", RegexOptions.Singleline).Groups[1].Value);
            Assert.Equal("/Admin/Job/RewardBalance.aspx?canSid=" + id, b.Url.PathAndQuery);
            // 10.25 + 2.25 = 12.50, shown with two decimals.
            Assert.Contains("<span id=\"lblBalance\">12.50</span>", b.Html);
            Assert.Contains("Reward job one", b.Html);
            await b.Click("btnIssueRewards");
            Assert.EndsWith("/Admin/Job/RewardsReconciliation.aspx", b.Url.AbsolutePath);
            Assert.DoesNotContain("Rita Rewarded", b.Html);
            // Both of Rita's applications are marked reconciled. The sum is converted because its
            // numeric type comes from the database.
            Assert.Equal(2L, Convert.ToInt64(site.Sql("Admin", "SELECT SUM(isReconciled) FROM OpenJobStatus WHERE candidateSid = @c", ("@c", id))));
        }
    }
}
