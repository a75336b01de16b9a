/*
 * Drives the job matrix admin pages through a signed-in Browser and checks each outcome directly
 * in the database with site.Sql. Private helpers seed rows with raw SQL: data sets, master goals
 * and their links. They return new keys through LAST_INSERT_ID so tests can find the matching grid
 * rows and links. Pages are driven by clicking buttons with field values, or by posting back grid
 * links whose targets are read from the returned HTML with regular expressions. Most tests end
 * with Drop to remove their data sets. Being in the "Site" collection, the class shares one
 * SiteFixture with other classes of that collection, and xUnit runs them one after another.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    /// <summary>The job matrix: data sets, master and staged entries, comparisons, copies, export and import.</summary>
    [Collection("Site")]
    public class MatrixTests
    {
        /// <summary>
        /// Injected by xUnit from the "Site" collection; supplies the Sql helper, the running site
        /// and its DataDir.
        /// </summary>
        readonly SiteFixture site;
        public MatrixTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Post names of the four combination drop-downs (management function, level of position,
        /// business function, industry); the $ joins the user control's id and the list's id as
        /// WebForms names them.
        /// </summary>
        const string M = "controlJobMatrix$managementFunctionList", L = "controlJobMatrix$levelofPositionList",
            B = "controlJobMatrix$businessFunctionList", I = "controlJobMatrix$industryList";

        /// <summary>Signs in and follows the menu entry of the page.</summary>
        async Task<Browser> Menu(string page)
        {
            // The link must be in the signed-in menu before the page is fetched, so a page that is
            // dropped from the menu fails here even if its URL still answers.
            var b = await SignInTests.SignIn(site);
            Assert.Contains("href=\"/Admin/JobMatrix/" + page + "\"", b.Html);
            await b.Get("JobMatrix/" + page);
            Assert.Equal(HttpStatusCode.OK, b.Status);
            return b;
        }

        long Count(string from, string v = "") => Convert.ToInt64(site.Sql("Admin", "SELECT COUNT(*) FROM " + from, ("@v", v)));

        /// <summary>Links of a data set to goals: j the link, g the goal.</summary>
        long Linked(string where) => Count("MatrixDataSetJALROFEN j JOIN PositionAchievementsMaster g ON g.sid = j.JALROFENSid WHERE " + where);

        long Stem(int goal, string stem) => Count($"GoalsMapEnglishWords m JOIN EnglishWordStems s ON s.Sid = m.EnglishWordStemSid WHERE m.GoalSid = {goal} AND s.Stem = @v", stem);

        /// <summary>
        /// Appending SELECT LAST_INSERT_ID() to the batch returns the key of its last INSERT. This
        /// holds even when the batch first runs a DELETE, as DataSet's does.
        /// </summary>
        int Id(string sql, string v = "") => Convert.ToInt32(site.Sql("Admin", sql + "; SELECT LAST_INSERT_ID()", ("@v", v)));

        /// <summary>A new data set of the combination (business function and industry 0: the common one).</summary>
        int DataSet(int m, int l, int bf = 0, int i = 0) => Id("DELETE FROM MatrixDataSet WHERE managementFunctionSid = " +
            $"{m} AND levelOfPositionSid = {l} AND businessFunctionSid = {bf} AND industrySid = {i}; INSERT INTO MatrixDataSet " +
            $"(description, managementFunctionSid, levelOfPositionSid, businessFunctionSid, industrySid) VALUES ('{(bf > 0 ? "Special" : "Common")}', {m}, {l}, {bf}, {i})");

        /// <summary>Removes the test's data sets, which would lengthen other areas' matrix lists.</summary>
        void Drop(string where) => site.Sql("Admin", "DELETE FROM MatrixDataSet WHERE " + where);

        int Goal(string text) => Id("INSERT INTO PositionAchievementsMaster (Achievement) VALUES (@v)", text);

        /// <summary>
        /// Writes a Goals link straight into the table, so a test can start with an entry already
        /// mapped to the data set without going through the pages.
        /// </summary>
        void Link(int set, int goal) => site.Sql("Admin", $"INSERT INTO MatrixDataSetJALROFEN (matrixDataSetSid, JALROFENSid, JALROFENKind) VALUES ({set}, {goal}, 'Goals')");

        /// <summary>The name of the input whose name ends so, in the grid row showing the text.</summary>
        static string InRow(Browser b, string text, string name) => Regex.Matches(b.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline)
            .Where(r => r.Value.Contains(text)).Select(r => Regex.Match(r.Value, "name=\"([^\"]*" + Regex.Escape(name) + ")\"").Groups[1].Value).First(n => n != "");

        /// <summary>Posts back the grid link with this text in the row showing the row text.</summary>
        static Task<string> RowLink(Browser b, string text, string link) => b.PostBack(Regex.Matches(b.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline)
            .Where(r => r.Value.Contains(text)).Select(r => Regex.Match(r.Value, "(?:__doPostBack\\(&#39;|WebForm_DoPostback\\(&quot;)([^&]*)&[^>]*>" + link + "<").Groups[1].Value).First(t => t != ""));

        /// <summary>
        /// Takes the first anchor whose whole text equals the given text. HtmlDecode turns
        /// &amp;amp; in its query string back into &amp; before the URL is fetched.
        /// </summary>
        static string Href(Browser b, string text) => WebUtility.HtmlDecode(Regex.Match(b.Html, "href=['\"]([^'\"]*)['\"]>" + Regex.Escape(text) + "<").Groups[1].Value);

        /// <summary>
        /// Covers adding sets on the management page, refusing non-applicable or incomplete
        /// combinations, and listing and filtering on jobmatrix.aspx.
        /// </summary>
        [Fact]
        public async Task DataSetsAreAddedForAnApplicableCombinationListedAndFiltered()
        {
            // Clears earlier sets of management 4 and level 1 so the first search finds nothing.
            // It also marks 4,2,0,0 as not applicable, which the later 4/2 search relies on.
            site.Sql("Admin", "DELETE FROM MatrixDataSet WHERE managementFunctionSid = 4 AND levelOfPositionSid = 1; " +
                "INSERT INTO NonApplicableMatrixCombinations VALUES (4, 2, 0, 0)");
            var b = await SignInTests.SignIn(site);
            await b.Get("JobMatrix/JALROFENMatrixMgmt.aspx");
            // The field tuples are set in the form before the button posts.
            await b.Click("buttonSearch", (M, "4"), (L, "1"));
            Assert.Contains("No matrix data for this combination", b.Html);
            await b.Click("buttonAddNewMatrixDataSet");
            // Adding without a business function or industry creates the common set; its
            // classification is the four ids joined by commas, with zeros for the two empty ones.
            Assert.Contains("<td>Common</td><td>4,1,0,0</td>", b.Html);
            // Posts back as if the business list changed, with business 2 and industry 4 set, so
            // the next search and Add work on the special combination.
            await b.PostBack(B, "", (B, "2"), (I, "4"));
            await b.Click("buttonSearch");
            await b.Click("buttonAddNewMatrixDataSet");
            // With the common set present, adding the special one ends on the export page. The
            // classification check proves exactly one set was stored.
            Assert.EndsWith("/ExportToXml.aspx", b.Url.AbsolutePath);
            Assert.Equal(1, Count("MatrixDataSet WHERE classification = '4,1,2,4' AND description = 'Special'"));

            // The relative URL resolves against the current JobMatrix/ address.
            await b.Get("JALROFENMatrixMgmt.aspx");
            await b.Click("buttonSearch", (M, "4"), (L, "2"));
            Assert.Contains("No appropriate data for this combination", b.Html);
            Assert.DoesNotContain("buttonAddNewMatrixDataSet", b.Html);
            // Level 0 stands for no selection, so the search is refused even though a business
            // function is given.
            await b.Click("buttonSearch", (M, "4"), (L, "0"), (B, "2"));
            Assert.Contains("Please select Level Of Position.", b.Html);

            b = await Menu("jobmatrix.aspx");
            await b.Click("buttonSearch", (M, "4"), (L, "1"), (B, "2"), (I, "4"));
            Assert.Contains("<td>4,1,0,0</td>", b.Html);
            Assert.Contains("<td>4,1,2,4</td>", b.Html);
            // The filter value "special" matches the description "Special", so the = filter
            // ignores case; only the special row stays.
            await b.Click("controlFilter$filterButton", ("controlFilter$filterColumnsList", "DescriptionString"),
                ("controlFilter$filterOperaterList", " = "), ("controlFilter$filterStrTextBox", "special"));
            Assert.Contains("<td>4,1,2,4</td>", b.Html);
            Assert.DoesNotContain("<td>4,1,0,0</td>", b.Html);
            Assert.DoesNotContain("UpdateJobMatrixDataSet.aspx", b.Html);

            // the special set without its common one: Add keeps that one set
            Drop("managementFunctionSid = 4 AND businessFunctionSid = 0");
            await b.Get("JALROFENMatrixMgmt.aspx");
            await b.Click("buttonSearch", (M, "4"), (L, "1"), (B, "2"), (I, "4"));
            await b.Click("buttonAddNewMatrixDataSet");
            // Counted by classification alone, so a second set of 4,1,2,4 would make this 2.
            Assert.Equal(1, Count("MatrixDataSet WHERE classification = '4,1,2,4'"));
            // Removes every set of management 4, the special one included.
            Drop("managementFunctionSid = 4");
        }

        [Fact]
        public async Task MasterEntriesAreLinkedToADataSetOrCreatedAndLinked()
        {
            // DataSet deletes any earlier 3/1/0/0 set before inserting, so each run gets a fresh
            // set id.
            int set = DataSet(3, 1), goal = Goal("Win three tenders");
            var b = await Menu("jobmatrix.aspx");
            await b.Click("buttonSearch", (M, "3"), (L, "1"));
            // The list links each set to BrowseGoals with its id; the matched href text is fetched
            // as it stands.
            await b.Get(Regex.Match(b.Html, $"BrowseGoals.aspx\\?ID={set}").Value);
            // The row is found by the ">sid<" cell of the new goal. Ticking its checkbox and
            // pressing create links it to the set as a Goals entry.
            await b.Click("create", (InRow(b, ">" + goal + "<", "checkBoxSid"), "on"));
            Assert.Equal(1, Count($"MatrixDataSetJALROFEN WHERE matrixDataSetSid = {set} AND JALROFENSid = {goal} AND JALROFENKind = 'Goals'"));
            // Once linked, the goal is no longer offered for this set.
            Assert.DoesNotContain("Win three tenders", b.Html);

            // The href holds &amp; in the HTML, so the regex matches the encoded form and
            // HtmlDecode restores the query string.
            await b.Get(WebUtility.HtmlDecode(Regex.Match(b.Html, $"RetrieveMasterJALROFEN.aspx\\?ID={set}&amp;displayCode=2").Value));
            Assert.Contains("Unmapped Responsibilities", b.Html);
            await b.Click("buttonJobResponsibility", ("controlJobResponsibilityEdit$name", "Run the tender desk"));
            // Creating a responsibility from this page both adds the master row and links it with
            // kind Responsibilities.
            Assert.Equal(1, Count($"MatrixDataSetJALROFEN j JOIN PositionResponsibilitiesMaster r ON r.sid = j.JALROFENSid " +
                $"WHERE j.matrixDataSetSid = {set} AND j.JALROFENKind = 'Responsibilities' AND r.Description = @v", "Run the tender desk"));
            Drop("managementFunctionSid = 3 AND levelOfPositionSid = 1");
        }

        [Fact]
        public async Task MasterEntriesAreCreatedOnceRenamedWithTheirRootWordsAndDeleted()
        {
            var b = await Menu("BrowseMasterJALROFEN.aspx");
            // Follows the menu anchor whose text is Goals.
            await b.Get(Href(b, "Goals"));
            await b.Click("buttonAddJobGoal", ("controlJobGoalEdit$name", "Audit the suppliers"));
            Assert.Contains("alert('The goal has been added.')", b.Html);
            // Adding the same text a second time is refused with a message and adds no row.
            await b.Click("buttonAddJobGoal", ("controlJobGoalEdit$name", "Audit the suppliers"));
            Assert.Contains("the goal already exists", b.Html);
            // The sid is read back by text, since the page created the row.
            int goal = Convert.ToInt32(site.Sql("Admin", "SELECT sid FROM PositionAchievementsMaster WHERE Achievement = 'Audit the suppliers'"));
            // Adding a goal also maps its words to stems, so "suppliers" is found for it.
            Assert.Equal(1, Stem(goal, "suppliers"));

            // The goal's edit link is the anchor whose text is its sid; it is kept to open the
            // same page twice.
            string edit = Href(b, goal.ToString());
            await b.Get(edit);
            Assert.Contains("value=\"Audit the suppliers\"", b.Html);
            await b.Click("buttonUpdateJobGoal", ("controlJobGoalEdit$name", "Audit the vendors"));
            // Renaming remaps the stems to the new wording.
            Assert.Equal(1, Stem(goal, "vendors"));
            await b.Get(edit);
            await b.Click("buttonDeleteJobGoal");
            Assert.Equal(0, Count($"PositionAchievementsMaster WHERE sid = {goal}"));

            // The responsibility is inserted directly; listType 2 on BrowseJALROFEN selects
            // responsibilities.
            int resp = Id("INSERT INTO PositionResponsibilitiesMaster (Description) VALUES ('Sign the purchase orders')");
            await b.Get("BrowseJALROFEN.aspx");
            await b.Click("btnGo", ("listType", "2"));
            Assert.Contains("Search Responsibilities", b.Html);
            // The grid links it to UpdateMasterJALROFEN2 with displayCode=2 in a single-quoted
            // href.
            Assert.Contains($"UpdateMasterJALROFEN2.aspx?ID={resp}&amp;displayCode=2'>{resp}<", b.Html);
        }

        [Fact]
        public async Task FilterRefusesTextForANumberColumn()
        {
            // Seeds a goal the Like filter can find.
            Goal("Keep the ledger");
            var b = await Menu("BrowseMasterJALROFEN.aspx");
            await b.Get("BrowseMasterJALROFEN.aspx?displayCode=1");
            // The column value ends in its type (Int32), and a text value for it is refused with a
            // message instead of being filtered.
            await b.Click("controlFilter$filterButton", ("controlFilter$filterColumnsList", "IDInt32"),
                ("controlFilter$filterOperaterList", " = "), ("controlFilter$filterStrTextBox", "ten"));
            Assert.Contains("* Only numbers are allowed with ID column", b.Html);
            await b.Click("controlFilter$filterButton", ("controlFilter$filterColumnsList", "NameString"),
                ("controlFilter$filterOperaterList", " Like "), ("controlFilter$filterStrTextBox", "ledger"));
            Assert.Contains("Keep the ledger", b.Html);
            // The Like filter must leave exactly one goal row, so exactly one update link shows.
            Assert.Single(Regex.Matches(b.Html, "UpdateMasterJALROFEN.aspx\\?ID="));
        }

        [Fact]
        public async Task MatrixJobTitlesAndTheirMappingsAreMaintained()
        {
            // Removes leftover test titles so the first add is not taken as a duplicate.
            site.Sql("Admin", "DELETE FROM JobTitleMatrix WHERE name LIKE 'Test %'");
            var b = await Menu("JobTitleManagement.aspx");
            await b.Click("btnAddNew", ("newJobTitle", "Test buyer"));
            // The same name again is refused with a message.
            await b.Click("btnAddNew", ("newJobTitle", "Test buyer"));
            Assert.Contains("Same job title already exists.", b.Html);
            await b.Click("btnFindJobTitle", ("jobTitleName", "buyer"));
            // Posting back the Rename link puts the row into edit mode with an update button and a
            // text box.
            await RowLink(b, ">Test buyer<", "Rename");
            // Reads the postback target of the row's update button and the name of the
            // existing-title text box (the one closed by " />"), then posts the new name.
            await b.PostBack(Regex.Match(b.Html, "(?:__doPostBack\\(&#39;|WebForm_DoPostback\\(&quot;)([^&]*UpdateButton)&").Groups[1].Value, "",
                (Regex.Match(b.Html, "name=\"(existingJobTitle\\$[^\"]*)\" />").Groups[1].Value, "Test chief buyer"));
            Assert.Equal(1, Count("JobTitleMatrix WHERE name = 'Test chief buyer'"));
            // Deleting the renamed row leaves no test titles.
            await RowLink(b, ">Test chief buyer<", "Delete");
            Assert.Equal(0, Count("JobTitleMatrix WHERE name LIKE 'Test %'"));

            await b.Get("JobTitleMapMatrix.aspx");
            // Adds a new title mapped to function 3 and level 2.
            await b.Click("btnAddNew", ("newJobTitle", "Test planner"), ("JobFunctionList", "3"), ("LevelofPositionList", "2"));
            // Picks the now existing title by its option value with the same function and level,
            // and expects the duplicate message.
            await b.Click("btnAddNew", ("JobTitleList", Regex.Match(b.Html, "value=\"(\\d+)\">Test planner<").Groups[1].Value), ("JobFunctionList", "3"), ("LevelofPositionList", "2"));
            Assert.Contains("Same relationship already exists.", b.Html);
            await RowLink(b, ">Test planner<", "Edit");
            // Edit followed by Save with no changes keeps the mapping, shown with the names of
            // function 3 and level 2.
            await RowLink(b, ">Test planner<", "Save");
            Assert.Contains("<td>Test planner</td><td>Operations</td><td>Managerial</td>", b.Html);
            await RowLink(b, ">Test planner<", "Delete");
            // Deleting the mapping removes its row in JobTitleMapJobFunction.
            Assert.Equal(0, Count("JobTitleMapJobFunction m JOIN JobTitleMatrix t ON t.sid = m.jobTitleSid WHERE t.name = 'Test planner'"));
        }

        [Fact]
        public async Task KeywordDataOfAnIndustryAndFunctionIsShown()
        {
            // Seeds a keep word, a special word marked 'All', a special word marked '01', and a
            // line with its point.
            site.Sql("Admin", "INSERT INTO `13_KEEP_WORDS` VALUES ('compiler'); INSERT INTO `13_SPECIAL_WORD` VALUES ('kernel', 'All'), ('payroll', '01'); " +
                "INSERT INTO `13_LINE_LIBRARY` VALUES (7, 'Ships releases weekly'); INSERT INTO `13_LINE_POINT` VALUES (7, '13010')");
            var b = await Menu("KTLDataManagement.aspx");
            // An industry-only search shows the keep word and the 'All' word but not the '01' one.
            await b.Click("buttonSearch", ("industryList", "4"));
            Assert.Contains("<td>compiler</td>", b.Html);
            Assert.Contains("<td>kernel</td>", b.Html);
            Assert.DoesNotContain("payroll", b.Html);
            await b.Get("KTLDataManagement.aspx");
            // With management function 1 as well, the page switches to the industry/function view
            // and shows the '01' word and the line text.
            await b.Click("buttonSearch", ("industryList", "4"), ("managementFunctionList", "1"));
            Assert.Contains("Industry/Function", b.Html);
            Assert.Contains("<td>payroll</td>", b.Html);
            Assert.Contains("<td>Ships releases weekly</td>", b.Html);

            // INSERT IGNORE lets reruns skip the industry that already exists.
            site.Sql("Admin", "INSERT IGNORE INTO Industry (sid, description) VALUES (90, 'Shipping')");
            await b.Get("KTLDataManagement.aspx");
            await b.Click("buttonSearch", ("industryList", "90"));
            Assert.Contains("There is no keyword data for <span id=\"lblIndustryName\">Shipping</span>", b.Html);
            await b.Get("KTLDataManagement.aspx");
            // Searching with no industry is refused.
            await b.Click("buttonSearch");
            Assert.Contains("Please select Industry.", b.Html);
        }

        [Fact]
        public async Task ReleaseLockFreesTheDataSetsAUserLocked()
        {
            int set = DataSet(2, 2);
            // Locks the new set for user 1.
            site.Sql("Admin", $"UPDATE MatrixDataSet SET lockedBy = 1 WHERE sid = {set}");
            var b = await Menu("ReleaseLock.aspx");
            // Releasing by user name clears lockedBy on that set, as the count below checks.
            await b.Click("btnRelease", ("txtUserName", "admin@example.com"));
            Assert.Contains("All locks belonged to admin@example.com have been released.", b.Html);
            Assert.Equal(0, Count($"MatrixDataSet WHERE sid = {set} AND lockedBy IS NOT NULL"));
            Drop("managementFunctionSid = 2 AND levelOfPositionSid = 2");
        }

        /// <summary>Staged entries of a combination with a common and a special data set: the browser page.</summary>
        async Task<Browser> Staged(int m, int l, int bf, int i)
        {
            var b = await Menu("TempJALROFENMgmt.aspx");
            // Searching with all four lists set ends on the staged browse page, which Staged
            // asserts before returning it.
            await b.Click("buttonSearch", (M, m.ToString()), (L, l.ToString()), (B, bf.ToString()), (I, i.ToString()));
            Assert.EndsWith("/BrowseTempJALROFEN.aspx", b.Url.AbsolutePath);
            return b;
        }

        [Fact]
        public async Task StagedEntriesAreAddedAndRemovedAndMatrixEntriesEditedOrUnmapped()
        {
            // The common set of 2/1 is created first, since Staged expects both sets of the
            // combination.
            DataSet(2, 1);
            int special = DataSet(2, 1, 3, 2), goal = Goal("Train the branch staff");
            Link(special, goal);
            // Starts with no staged rows for the special set.
            site.Sql("Admin", $"DELETE FROM TempJALROFEN WHERE matrixDataSetSid = {special}");
            var b = await Staged(2, 1, 3, 2);
            // Name prefix of the staged-entry user control.
            const string T = "TempMatrixJALROFEN1$";
            await b.Click(T + "Button1", (T + "dpdDataTypes", "Goals"), (T + "jalrofenDescription", "Coach the tellers"));
            await b.Click(T + "Button1", (T + "dpdDataTypes", "Goals"), (T + "jalrofenDescription", "Count the cash"));
            // An entry without a data type is refused.
            await b.Click(T + "Button1", (T + "jalrofenDescription", "No kind given"));
            Assert.Contains("Please select data type.", b.Html);
            // Removing one of the two staged rows leaves one; btnDeleteAll then clears the rest.
            await RowLink(b, ">Count the cash<", "Remove");
            Assert.Equal(1, Count($"TempJALROFEN WHERE matrixDataSetSid = {special}"));
            await b.Click(T + "btnDeleteAll");
            Assert.Equal(0, Count($"TempJALROFEN WHERE matrixDataSetSid = {special}"));

            // The kind filter hides Goals when Responsibilities is chosen.
            await b.Click("btnGo", ("dpdFilter", "Responsibilities"));
            Assert.DoesNotContain("Train the branch staff", b.Html);
            await b.Click("btnGo", ("dpdFilter", "Goals"));
            await RowLink(b, ">Train the branch staff<", "Edit");
            Assert.EndsWith("/EditJALROFEN.aspx", b.Url.AbsolutePath);
            // Saving on EditJALROFEN renames the master goal itself and returns to the browse
            // page.
            await b.Click("btnSave", ("jalrofenDescription", "Train all branch staff"));
            Assert.EndsWith("/BrowseTempJALROFEN.aspx", b.Url.AbsolutePath);
            Assert.Equal(1, Count($"PositionAchievementsMaster WHERE sid = {goal} AND Achievement = 'Train all branch staff'"));
            await RowLink(b, ">Train all branch staff<", "Edit");
            // Removing the mapping deletes the link but not the master goal.
            await b.Click("btnRemoveMapping");
            Assert.Contains("The entry is no longer in the data set.", b.Html);
            Assert.Equal(0, Count($"MatrixDataSetJALROFEN WHERE matrixDataSetSid = {special}"));
            Drop("managementFunctionSid = 2 AND levelOfPositionSid = 1");
        }

        [Fact]
        public async Task StagedEntriesAreComparedMappedAndCopiedToOtherCombinations()
        {
            DataSet(5, 2);
            int special = DataSet(5, 2, 1, 3), target = DataSet(5, 1, 1, 3), master = Goal("Plan the harbour crane shifts");
            // Runs the word-mapping procedure for the master goal, with @v bound to its sid.
            site.Sql("Admin", "CALL spU_MapEnglishWords(@v, 1, 'plan harbour crane shifts')", ("@v", master));
            // Stages two goals for the special set.
            site.Sql("Admin", $"DELETE FROM TempJALROFEN WHERE matrixDataSetSid = {special}; INSERT INTO TempJALROFEN (matrixDataSetSid, kind, description, createdBy) " +
                $"VALUES ({special}, 'Goals', 'Load ships on time', 1), ({special}, 'Goals', 'Schedule the harbour cranes', 1)");
            var b = await Staged(5, 2, 1, 3);
            // Submitting the staged entries opens the compare page, where they can be taken as new
            // goals.
            await b.Click("TempMatrixJALROFEN1$btnSubmit");
            Assert.EndsWith("/CompareTempJALROFEN.aspx", b.Url.AbsolutePath);
            Assert.Contains(">New Goal<", b.Html);
            // Choosing the staged row and saving turns it into a new master goal linked to the
            // set.
            await b.Click("btnSave", (InRow(b, "Load ships on time", "rbSelect"), "rbSelect"));
            Assert.Contains(">Plan the harbour crane shifts<", b.Html);
            // Choosing the existing master's row and saving links that master and moves on to the
            // copy page.
            await b.Click("btnSave", (InRow(b, "Plan the harbour crane shifts", "rbSelect"), "rbSelect"));
            Assert.EndsWith("/CopyMatrix.aspx", b.Url.AbsolutePath);
            int converted = Convert.ToInt32(site.Sql("Admin", "SELECT sid FROM PositionAchievementsMaster WHERE Achievement = 'Load ships on time'"));
            // Both the converted and the existing master are now linked to the special set, and
            // one staged row remains.
            Assert.Equal(2, Count($"MatrixDataSetJALROFEN WHERE matrixDataSetSid = {special} AND JALROFENSid IN ({converted}, {master})"));
            Assert.Equal(1, Count($"TempJALROFEN WHERE matrixDataSetSid = {special}"));

            // Ticks both entries and the second support box to copy them into another combination.
            await b.Click("CopyMatrix1$Button1", (InRow(b, "Load ships on time", "chkCopyed"), "on"), (InRow(b, "Plan the harbour", "chkCopyed"), "on"),
                ("CopyMatrix1$chkSupport2", "on"));
            Assert.EndsWith("/InputResult.aspx", b.Url.AbsolutePath);
            Assert.Contains("Managerial,Support", b.Html);
            Assert.Contains(">Load ships on time<", b.Html);
            // The target set 5/1/1/3 now holds both entries.
            Assert.Equal(2, Count($"MatrixDataSetJALROFEN WHERE matrixDataSetSid = {target}"));
            Drop("managementFunctionSid = 5");
        }

        [Fact]
        public async Task FreeFormEntriesAreConvertedToMastersOfADataSetOrDeleted()
        {
            int set = DataSet(1, 1), other = DataSet(1, 2);
            // Replaces all free-form rows: a goal with a set id, two goals with none, and one
            // character.
            site.Sql("Admin", "DELETE FROM FreeFormJALROFEN; INSERT INTO FreeFormJALROFEN (type, description, matrixDataSetSid) VALUES " +
                $"('Goal', 'Cut the courier costs', {set}), ('Goal', 'Hire two drivers', NULL), ('Goal', 'Paint the depot', NULL), ('Char', 'Calm', NULL)");
            var b = await Menu("BrowseFFGRW.aspx");
            Assert.Contains("<span id=\"count\">4</span>", b.Html);
            // Compare on the Goals row opens the compare page with the first entry's set id.
            await RowLink(b, ">Goals<", "Compare");
            Assert.EndsWith("/CompareFFGRW.aspx", b.Url.AbsolutePath);
            Assert.Contains($"<span id=\"lblMatrixSid\">{set}</span>", b.Html);
            // Saving that entry creates a master goal and links it to the set as a Goals entry.
            await b.Click("btnSave", (InRow(b, "Cut the courier costs", "rbSelect"), "rbSelect"));
            Assert.Equal(1, Linked($"j.matrixDataSetSid = {set} AND j.JALROFENKind = 'Goals' AND g.Achievement = 'Cut the courier costs'"));

            Assert.Contains("Hire two drivers", b.Html);
            // The next entry has no set, so saving is refused until one is chosen.
            await b.Click("btnSave", (InRow(b, "Hire two drivers", "rbSelect"), "rbSelect"));
            Assert.Contains("Please set matrix ID before the mapping", b.Html);
            // Choosing management 1 and level 2 sets the matrix id to the other set.
            await b.Click("btnSet", (M, "1"), (L, "2"));
            Assert.Contains($"<span id=\"lblMatrixSid\">{other}</span>", b.Html);
            // Delete removes the free-form row; the remaining goal is still listed.
            await b.Click("btnDelete", (InRow(b, "Hire two drivers", "rbSelect"), "rbSelect"));
            Assert.Equal(0, Count("FreeFormJALROFEN WHERE description = 'Hire two drivers'"));
            Assert.Contains("Paint the depot", b.Html);

            await b.Get("BrowseFFGRW.aspx");
            await RowLink(b, ">Characters<", "Compare");
            // A character cannot be saved without a subcategory.
            await b.Click("btnSave", (InRow(b, ">Calm<", "rbSelect"), "rbSelect"));
            Assert.Contains("Please select subcategory", b.Html);
            // With subcategory 1 it is saved as a Value character.
            await b.Click("btnSave", (InRow(b, ">Calm<", "rbSelect"), "rbSelect"), (InRow(b, ">Calm<", "subCategorySid"), "1"));
            Assert.Equal(1, Count("CharacterRows WHERE name = 'Calm' AND categoryName = 'Value'"));
            // Removes the created character master.
            site.Sql("Admin", "DELETE FROM CharactersMaster WHERE description = 'Calm'");
            Drop("managementFunctionSid = 1");
        }

        /// <summary>Exports the entries of a combination with a common and a special data set; returns the browser on the download.</summary>
        async Task<Browser> Export(params string[] goals)
        {
            // The common set has to exist next to the special one for the search to go to the
            // export page.
            DataSet(3, 2);
            int special = DataSet(3, 2, 2, 1);
            // Each goal is created and linked to the special set.
            foreach (string g in goals) Link(special, Goal(g));
            var b = await SignInTests.SignIn(site);
            await b.Get("JobMatrix/JALROFENMatrixMgmt.aspx");
            // With both sets present, the search leads straight to the export page.
            await b.Click("buttonSearch", (M, "3"), (L, "2"), (B, "2"), (I, "1"));
            Assert.EndsWith("/ExportToXml.aspx", b.Url.AbsolutePath);
            Assert.DoesNotContain("Jan 01, 1900", b.Html);
            // Ticks each goal's row by its text cell and posts Export with all the ticks.
            await b.Click("ExportToXml1$btnExport", goals.Select(g => (InRow(b, ">" + g + "<", "chkSelect"), "on")).ToArray());
            return b;
        }

        [Fact]
        public async Task EntriesOfACombinationAreExportedAsAnXmlDownload()
        {
            var b = await Export("Weld the hulls", "Test the welds");
            // The response body is the XML download itself.
            Assert.StartsWith("<?xml", b.Html);
            Assert.Contains("<Achievement>Weld the hulls</Achievement>", b.Html);
            Assert.Contains("<MatrixDataSet>", b.Html);
            // Both exported links are flagged hasExported.
            Assert.Equal(2, Linked("j.hasExported AND g.Achievement IN ('Weld the hulls', 'Test the welds')"));
            // A copy of the export is kept as a file in the export folder under DataDir.
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(site.DataDir, "export"), "*.xml"));
            Drop("managementFunctionSid = 3 AND levelOfPositionSid = 2");
        }

        [Fact]
        public async Task AnExportedFileIsUploadedAndImportedAsNewAndDuplicateRecords()
        {
            // Deleting one exported goal makes the import count one new and one duplicate record.
            string xml = (await Export("Paint the decks", "Check the rigging")).Html;
            site.Sql("Admin", "DELETE FROM PositionAchievementsMaster WHERE Achievement = 'Paint the decks'");
            var b = await Menu("ImportFormXml.aspx");
            // Builds the multipart upload by hand, sharing the browser's cookies and posting its
            // current form fields with the Upload button and the file.
            async Task<string> Upload(string name)
            {
                using var http = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies });
                var form = new MultipartFormDataContent();
                foreach (var field in b.Fields()) form.Add(new StringContent(field.Value), field.Key);
                form.Add(new StringContent("Upload"), "ImportFromXml1$upload");
                // The third argument is the file name the grid lists.
                form.Add(new StringContent(xml), "ImportFromXml1$FileUpload1", name);
                // EnsureSuccessStatusCode throws on a non-success status; the page HTML is
                // returned.
                return await (await http.PostAsync(b.Url, form)).EnsureSuccessStatusCode().Content.ReadAsStringAsync();
            }
            await Upload("fleet.xml");
            // The upload went through another client, so the page is reloaded before b.Html is
            // used again.
            await b.Get("ImportFormXml.aspx");
            await b.Click("ImportFromXml1$btnImport", (InRow(b, ">fleet.xml<", "chkSelect"), "on"));
            Assert.Contains("The total counts:2 ,the new records :1 ,the duplicate records:1 !", b.Html);
            // The imported goal is linked to a Special set whose classification is NULL.
            Assert.Equal(1, Linked("g.Achievement = 'Paint the decks' AND j.matrixDataSetSid IN (SELECT sid FROM MatrixDataSet WHERE description = 'Special' AND classification IS NULL)"));
            // The imported file is renamed with an "(Imported)" suffix, and the uploaded name no
            // longer exists.
            Assert.True(File.Exists(Path.Combine(site.DataDir, "export", "fleet(Imported).xml")));
            Assert.False(File.Exists(Path.Combine(site.DataDir, "export", "fleet.xml")));
            // The same name can be uploaded and imported again.
            await Upload("fleet.xml");
            await b.Get("ImportFormXml.aspx");
            await b.Click("ImportFromXml1$btnImport", (InRow(b, ">fleet.xml<", "chkSelect"), "on"));
            Assert.Contains("The total counts:2 ,", b.Html);
            // The upload response lists the new file.
            Assert.Contains(">hull.xml<", await Upload("hull.xml"));
            // Ticks saved on leaving a page stay on their files when a delete, an import or its archive copy changes the list.
            for (int i = 0; i < 21; i++) File.WriteAllText(Path.Combine(site.DataDir, "export", $"tick{i:00}.xml"), xml);
            await b.Get("ImportFormXml.aspx");
            // Finds the postback target of the pager link showing the arrow text and posts it with
            // any ticks on the current page.
            Task<string> Pager(string arrow, params (string, string)[] ticks) =>
                b.PostBack(Regex.Match(b.Html, "__doPostBack\\((?:'|&#39;)([^'&]*)[^>]*>" + arrow + "<").Groups[1].Value, "", ticks);
            await Pager("&gt;");
            // Ticks tick19 on the current page and posts that tick while moving back a page.
            await Pager("&lt;", (InRow(b, ">tick19.xml<", "chkSelect"), "on"));
            // Posts back the first delete button found in the grid.
            await b.PostBack(Regex.Match(b.Html, "ImportFromXml1\\$grdImportFromXml\\$ctl\\d+\\$DeleteButton").Value);
            await b.Click("ImportFromXml1$btnImport");
            Assert.Contains("Please select at least one item！", b.Html);
            await Pager("&lt;");
            // Ticks tick00 while moving forward a page; the import then handles its two records.
            await Pager("&gt;", (InRow(b, ">tick00.xml<", "chkSelect"), "on"));
            await b.Click("ImportFromXml1$btnImport");
            Assert.Contains("The total counts:2 ,", b.Html);
            // A second import right after the first finds no tick left.
            await b.Click("ImportFromXml1$btnImport");
            Assert.Contains("Please select at least one item！", b.Html);
            Drop("managementFunctionSid = 3 AND levelOfPositionSid = 2");
        }
    }
}
