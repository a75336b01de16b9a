using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    [Collection("Site")]
    public class JobTitleTests
    {
        readonly SiteFixture site;
        public JobTitleTests(SiteFixture site) { this.site = site; }

        /// <summary>Clicks the grid link with this text in the row that shows the name.</summary>
        static Task<string> Row(Browser b, string name, string link)
        {
            // Singleline lets the dot cross line breaks so a row written over several lines is one
            // match. The lazy .*? stops at the first closing tag, so neighbouring rows never
            // merge.
            foreach (Match tr in Regex.Matches(b.Html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline))
            {
                // The name must fill a whole cell, bounded by ">" and "<". This keeps "Calm" from
                // matching a "Calm under pressure" row.
                if (!tr.Value.Contains(">" + name + "<")) continue;
                // ASP.NET writes the quotes of __doPostBack('target','') as &#39;, so the capture
                // runs up to the next "&" and yields only the event target. The link text is used
                // as a pattern, not as literal text.
                var m = Regex.Match(tr.Value, "__doPostBack\\(&#39;([^&]*)&#39;[^>]*>" + link + "<");
                if (m.Success) return b.PostBack(m.Groups[1].Value);
            }
            // Failing here, rather than returning, makes a missing row or link fail at the lookup
            // instead of at a later assertion.
            throw new Exception($"no {link} link for {name}");
        }

        /// <summary>
        /// Returns the value of the first option whose text is exactly this. If none matches, it
        /// returns an empty string, because a failed match's group value is empty.
        /// </summary>
        static string Option(Browser b, string text) => Regex.Match(b.Html, "<option[^>]*value=\"([^\"]*)\"[^>]*>" + text + "<").Groups[1].Value;

        /// <summary>Signs in and follows the menu entry to the page.</summary>
        async Task<Browser> Menu(string page)
        {
            var b = await SignInTests.SignIn(site);
            string href = "/Admin/" + page;
            // Checks that the menu offers the link before following it, so the test covers the
            // menu and not only the page.
            Assert.Contains("href=\"" + href + "\"", b.Html);
            await b.Get(href);
            Assert.Equal(HttpStatusCode.OK, b.Status);
            return b;
        }

        long Count(string table, string where, string value) =>
            Convert.ToInt64(site.Sql("Admin", $"SELECT COUNT(*) FROM {table} WHERE {where}", ("@v", value)));

        /// <summary>Adds a title to the Finance specialty and returns its id.</summary>
        int Title(string name) => Convert.ToInt32(site.Sql("Admin",
            "INSERT INTO PositionNameMaster (description, functionalSpecialtySid) SELECT @v, sid FROM FunctionalSpecialtyMaster WHERE description = 'Finance'; SELECT LAST_INSERT_ID()", ("@v", name)));

        [Fact]
        public async Task JobTitlesAreBrowsedBySpecialtySearchedAddedEditedDeletedAndShowTheirMappedTitles()
        {
            int id = Title("Payroll clerk");
            Title("Treasurer");
            // Maps a free-form title to Payroll clerk so the Mapping page has a row to show later.
            site.Sql("Admin", "INSERT INTO FreeFormPositionName (description, positionNameSid) VALUES ('Wages person', @v)", ("@v", id));
            var b = await Menu("Job/JobTitle.aspx");
            const string list = "JobSpecialtySelect1$ddlJobSpecialtySelect";
            // An auto-postback list posts back with itself as event target. The option value is
            // read from the page rather than assumed.
            await b.PostBack(list, "", (list, Option(b, "Finance")));
            Assert.Contains(">Payroll clerk<", b.Html);
            Assert.Contains(">Treasurer<", b.Html);

            // "roll" matches inside "Payroll", so the keyword search is by substring, and
            // Treasurer drops out.
            await b.Click("JobSpecialtySelect1$btnGo", ("JobSpecialtySelect1$txtKeyWords", "roll"));
            Assert.Contains(">Payroll clerk<", b.Html);
            Assert.DoesNotContain(">Treasurer<", b.Html);

            await Row(b, "Payroll clerk", "Mapping");
            Assert.EndsWith("/Job/MappedJobTitles.aspx", b.Url.AbsolutePath);
            Assert.Contains(">Wages person<", b.Html);

            // Leaving the mapping page loses the chosen specialty, so it is picked again before
            // adding.
            await b.Get("JobTitle.aspx");
            await b.PostBack(list, "", (list, Option(b, "Finance")));
            await b.Click("JobSpecialtySelect1$btnAddNew");
            Assert.Contains("Add New", b.Html);
            await b.Click("JobTitleEdit1$btnSubmit", ("JobTitleEdit1$txtName", "Cashier"));
            Assert.Contains(">Cashier<", b.Html);

            await Row(b, "Cashier", "Edit");
            // Changing the specialty moves the title out of Finance, so the result is checked in
            // the database, not in the list.
            await b.Click("JobTitleEdit1$btnSubmit", ("JobTitleEdit1$txtName", "Head cashier"), ("JobTitleEdit1$ddlJobSpecialtySelect", Option(b, "Sales")));
            // Exactly one row means the edit updated the title rather than adding a second one.
            Assert.Equal(1, Count("PositionNameMaster p JOIN FunctionalSpecialtyMaster f ON f.sid = p.functionalSpecialtySid", "f.description = 'Sales' AND p.description = @v", "Head cashier"));

            await Row(b, "Head cashier", "Remove");
            Assert.Contains("Delete Confirmation", b.Html);
            await b.Click("JobTitleDelete1$btnSubmit");
            Assert.DoesNotContain("Head cashier", b.Html);
            Assert.Equal(0, Count("PositionNameMaster", "description = @v", "Head cashier"));
        }

        [Fact]
        public async Task JobSpecsShowTheTitleWithTabsAndKeepItsGoalsResponsibilitiesAndWinningAttributes()
        {
            Title("Budget analyst");
            var b = await Menu("Job/JobTitle.aspx");
            // The SpecialtyID query string picks the specialty directly, without the dropdown
            // postback.
            await b.Get("JobTitle.aspx?SpecialtyID=" + Option(b, "Finance"));
            await Row(b, "Budget analyst", "Spec");
            Assert.Contains("Budget analyst", b.Html);
            Assert.Contains("<iframe name=\"UltraWebTab1_pane\" width=\"100%\" height=\"600\" src=\"/Admin/Job/JobGoals.aspx\">", b.Html);
            Assert.Contains("href=\"/Admin/Job/JobResponsibilities.aspx\"", b.Html);
            Assert.Contains("href=\"/Admin/Job/JobWinningAttrs.aspx\"", b.Html);

            // The goal, responsibility and attribute pages act on the title opened by Spec. The
            // final count proves the attribute was attached to that title.
            await b.Get("JobGoals.aspx");
            await b.Click("JobGoalsDisplay1$btnAddNew");
            // A checkbox posted as "on" shows True. The responsibility below omits it and shows
            // False.
            await b.Click("JobGoalEdit1$submit", ("JobGoalEdit1$name", "Cut costs"), ("JobGoalEdit1$isDisplay", "on"));
            Assert.Matches(">Cut costs</td><td>True<", b.Html);
            await Row(b, "Cut costs", "Edit");
            Assert.Contains("value=\"Cut costs\"", b.Html);
            await b.Click("JobGoalEdit1$submit", ("JobGoalEdit1$name", "Cut costs by a tenth"));
            await Row(b, "Cut costs by a tenth", "Remove");
            await b.Click("JobGoalDelete1$btnSubmit");
            // An empty goal list shows this text, while the responsibility page uses different
            // wording.
            Assert.Contains("No Results Found.", b.Html);

            await b.Get("JobResponsibilities.aspx");
            await b.Click("JobResponsibilitiesDisplay1$btnAddNew");
            await b.Click("JobResponsibilityEdit1$submit", ("JobResponsibilityEdit1$name", "Draft the budget"));
            Assert.Matches(">Draft the budget</td><td>False<", b.Html);
            await Row(b, "Draft the budget", "Remove");
            Assert.EndsWith("/Job/JobRespDelete.aspx", b.Url.AbsolutePath);
            await b.Click("JobResponsibilityDelete1$btnSubmit");
            Assert.Contains("No Data Found!", b.Html);

            await b.Get("JobWinningAttrs.aspx");
            await b.Click("JobWinningAttrsDisplay1$btnAddNew");
            await b.Click("JobWinningAttrsEdit1$btnSubmit", ("JobWinningAttrsEdit1$txtName", "Numerate"), ("JobWinningAttrsEdit1$ddlCategory", Option(b, "Skill")));
            Assert.Matches(">Numerate</td><td>Skill</td><td>False<", b.Html);
            await Row(b, "Numerate", "Remove");
            Assert.Contains(">Skill<", b.Html);
            // Cancelling the confirmation must keep the attribute, and the count after this proves
            // it.
            await b.Click("JobWinningAttrDelete1$btnCancel");
            Assert.Equal(1, Count("WinningAttributesMaster w JOIN PositionNameMaster p ON p.sid = w.positionNameSid", "p.description = @v", "Budget analyst"));
        }

        [Fact]
        public async Task FreeFormJobTitlesAreAddedMappedUnmappedAndDeleted()
        {
            Title("Bookkeeper");
            var b = await Menu("Job/JobTitleMapping.aspx");
            await b.Click("JobTitleMapping1$btnAddNew");
            await b.Click("JobTitleMappingAdd1$submit", ("JobTitleMappingAdd1$name", "Ledger keeper"));
            Assert.EndsWith("/Job/JobTitleMapping.aspx", b.Url.AbsolutePath);
            await Row(b, "Ledger keeper", "Edit");
            const string list = "JobTitleMappingEdit1$ddlJobSpecialtySelect";
            await b.PostBack(list, "", (list, Option(b, "Finance")));
            // Map links the free-form title chosen by Edit to the clicked title.
            await Row(b, "Bookkeeper", "Map");
            Assert.Matches(">Ledger keeper</td><td>Bookkeeper<", b.Html);

            await Row(b, "Ledger keeper", "Remove");
            Assert.Contains(">Bookkeeper<", b.Html);
            await b.Click("JobTitleMappingDelete1$btnRemoveMapping");
            Assert.Matches(">Ledger keeper</td><td></td>", b.Html);
            await Row(b, "Ledger keeper", "Remove");
            // Once the title is unmapped, the Remove page offers only deleting it.
            Assert.DoesNotContain("JobTitleMappingDelete1$btnRemoveMapping", b.Html);
            await b.Click("JobTitleMappingDelete1$btnRemoveJobTitle");
            Assert.Equal(0, Count("FreeFormPositionName", "description = @v", "Ledger keeper"));
        }

        [Fact]
        public async Task CharactersAreAddedIndexedByTheirWordsEditedAndDeleted()
        {
            var b = await Menu("Character/Character.aspx");
            await b.Click("CharacterDisplay1$btnAddNew");
            await b.Click("CharacterEdit1$btnSubmit", ("CharacterEdit1$txtName", "Calm under pressure"),
                ("CharacterEdit1$ddlCategory", Option(b, "Style")), ("CharacterEdit1$chkDisplay", "on"));
            Assert.Matches(">Calm under pressure</td><td>Style</td><td>True<", b.Html);
            // A three-word name gives three word-index rows. After the rename to one word, the
            // count is 1, so an edit replaces the words instead of adding to them.
            Assert.Equal(3, Count("CharactersMapEnglishWords m JOIN CharactersMaster c ON c.sid = m.CharacterSid", "c.description = @v", "Calm under pressure"));

            await Row(b, "Calm under pressure", "Edit");
            // The edit form must preselect the stored category.
            Assert.Contains("selected=\"selected\" value=\"" + Option(b, "Style") + "\"", b.Html);
            await b.Click("CharacterEdit1$btnSubmit", ("CharacterEdit1$txtName", "Calm"));
            Assert.Contains(">Calm<", b.Html);
            Assert.Equal(1, Count("CharactersMapEnglishWords m JOIN CharactersMaster c ON c.sid = m.CharacterSid", "c.description = @v", "Calm"));

            await Row(b, "Calm", "Remove");
            Assert.Contains(">Style<", b.Html);
            await b.Click("CharacterDelete1$btnSubmit");
            Assert.DoesNotContain(">Calm<", b.Html);
            Assert.Equal(0, Count("CharactersMaster", "description = @v", "Calm"));
        }

        [Fact]
        public async Task FreeFormCharactersAreAddedMappedAndDeleted()
        {
            site.Sql("Admin", "INSERT INTO CharactersMaster (description, subCategorySid) VALUES ('Diligent', 1)");
            var b = await Menu("Character/CharacterMapping.aspx");
            await b.Click("CharacterMapping1$btnAddNew");
            await b.Click("CharacterMappingAdd1$submit", ("CharacterMappingAdd1$name", "hard working"));
            await Row(b, "hard working", "Edit");
            Assert.Contains(">hard working<", b.Html);
            await Row(b, "Diligent", "Map");
            Assert.Matches(">hard working</td><td>Diligent<", b.Html);

            await Row(b, "hard working", "Remove");
            await b.Click("CharacterMappingDelete1$btnRemoveMapping");
            Assert.Matches(">hard working</td><td></td>", b.Html);
            await Row(b, "hard working", "Remove");
            await b.Click("CharacterMappingDelete1$btnRemoveJobTitle");
            Assert.Equal(0, Count("FreeFormCharacter", "description = @v", "hard working"));
        }

        [Fact]
        public async Task TitleListsSearchAllSpecialtiesWithoutAChoiceSayWhenEmptyAndPageMappedTitles()
        {
            int id = Title("Zymurgist");
            // The sequence table yields 22 rows, "Brewer 1" to "Brewer 22", all mapped to one
            // title.
            site.Sql("Admin", "INSERT INTO FreeFormPositionName (description, positionNameSid) SELECT CONCAT('Brewer ', seq), @v FROM seq_1_to_22", ("@v", id));
            var b = await Menu("Job/JobTitle.aspx");
            // With no specialty chosen, the keyword search spans all specialties.
            await b.Click("JobSpecialtySelect1$btnGo", ("JobSpecialtySelect1$txtKeyWords", "zymur"));
            Assert.Contains(">Zymurgist<", b.Html);

            const string list = "JobSpecialtySelect1$ddlJobSpecialtySelect";
            await b.PostBack(list, "", (list, Option(b, "Human Resources")));
            Assert.Contains("No Results Found.", b.Html);
            Assert.DoesNotContain(">Zymurgist<", b.Html);

            await b.Get("MappedJobTitles.aspx?ID=" + id);
            // 22 mapped titles split as 20 on the first page and 2 on the second.
            Assert.Equal(20, Regex.Matches(b.Html, ">Brewer ").Count);
            // Finds the pager link whose text is 2 and whose argument is empty.
            await b.PostBack(Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">2<").Groups[1].Value);
            Assert.Equal(2, Regex.Matches(b.Html, ">Brewer ").Count);
            Assert.DoesNotContain("No Results Found.", b.Html);
        }

        [Fact]
        public async Task DuplicateCharacterAndEmptyFreeFormCharacterAreRefused()
        {
            site.Sql("Admin", "INSERT INTO CharactersMaster (description, subCategorySid) VALUES ('Patient', 1)");
            var b = await Menu("Character/Character.aspx");
            await b.Click("CharacterDisplay1$btnAddNew");
            // Differs from the stored name only in case and must still be refused, leaving one
            // row.
            await b.Click("CharacterEdit1$btnSubmit", ("CharacterEdit1$txtName", "PATIENT"));
            Assert.Contains("A character with this name already exists.", b.Html);
            Assert.Equal(1, Count("CharactersMaster", "description = @v", "Patient"));

            await b.Get("Character.aspx");
            await Row(b, "Patient", "Edit");
            // Resubmitting a title under its own name is not a duplicate and returns to the list.
            await b.Click("CharacterEdit1$btnSubmit");
            Assert.EndsWith("/Character/Character.aspx", b.Url.AbsolutePath);

            await b.Get("CharacterMappingAdd.aspx");
            // Comparing the bound value with itself holds for every row, so this counts the whole
            // table.
            long before = Count("FreeFormCharacter", "@v = @v", "");
            await b.Click("CharacterMappingAdd1$submit", ("CharacterMappingAdd1$name", ""));
            // The validator span gets the red colour only when it fires.
            Assert.Matches("id=\"CharacterMappingAdd1_RequiredFieldValidator1\"[^>]*color:Red;\"", b.Html);
            Assert.Equal(before, Count("FreeFormCharacter", "@v = @v", ""));
        }
    }
}
