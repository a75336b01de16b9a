/*
 * End-to-end tests for the second admin site, which has its own sign-in on Default.aspx and keeps
 * its data in the His database. Each test signs in, drives a page by clicks, postbacks or Ajax
 * calls, then checks the page text and the stored rows. Page messages are in Chinese, so the
 * asserts match them literally, such as 添加成功 (added) and 修改成功 (modified). Tests that seed rows use
 * keys of their own, while others rely on rows already present, such as departments, wards,
 * modules and clinic items.
 */
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    [Collection("Site")]
    public class HospitalTests
    {
        readonly SiteFixture site;
        public HospitalTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Signs in on the second site's own page as admin/admin unless told otherwise; passing in
        /// a Browser keeps the cookies it already holds.
        /// </summary>
        async Task<Browser> SignIn(string account = "admin", string password = "admin", Browser b = null)
        {
            b ??= new Browser();
            await b.Get(site.WebUrl + "Default.aspx");
            await b.Click("btnLogin", ("txtAccount", account), ("txtPassword", password));
            return b;
        }

        [Fact]
        public async Task SignInOpensTheStartPage()
        {
            // one browser: the recruitment admin's cookies (path /Admin, any port) go along
            var b = await SignIn(b: await SignInTests.SignIn(site));
            // A correct sign-in lands on Index.aspx under /Admin, served as UTF-8, with the 系统外码维护
            // (outer code maintenance) menu entry.
            Assert.Equal("/Admin/Index.aspx", b.Url.AbsolutePath);
            Assert.Equal("utf-8", b.CharSet);
            Assert.Contains("系统外码维护", b.Html);
            // A page reached by a path relative to the start page. Finding no /Default.aspx in it
            // shows the session let the request through instead of sending it back to sign-in.
            await b.Get("System_OuterCode_Buttom.aspx");
            Assert.DoesNotContain("/Default.aspx", b.Html);
        }

        /// <summary>
        /// A failed sign-in stays on /Default.aspx and shows 账号或密码错误 (account or password wrong).
        /// </summary>
        [Fact]
        public async Task AWrongPasswordIsRefused()
        {
            var b = await SignIn(password: "wrong");
            Assert.Equal("/Default.aspx", b.Url.AbsolutePath);
            Assert.Contains("账号或密码错误", b.Html);
        }

        /// <summary>
        /// ColumnSelect marks which fields of a table are listed: after saving, exactly the ticked
        /// fields carry isList '1' in G_S_Table_Field.
        /// </summary>
        [Fact]
        public async Task ColumnSelectSavesTheChosenColumns()
        {
            var b = await SignIn();
            // 科室名称 (department name) is one of G_B_Dept's field titles.
            await b.Get("/Admin/ColumnSelect.aspx?srcname=G_B_Dept");
            Assert.Contains("科室名称", b.Html);
            await b.Click("subtn", ("column", "DeptID,DeptName")); // what a browser posts for two ticked boxes
            Assert.Equal("DeptID,DeptName", site.Sql("His", "select group_concat(FieldName order by FieldName) from G_S_Table_Field where TableName='G_B_Dept' and isList='1'"));
        }

        /// <summary>
        /// ConfrimDel lists soft-deleted rows; RecoTable restores one of them and DelTable removes
        /// the other from its table.
        /// </summary>
        [Fact]
        public async Task ConfrimDelRestoresOneDeletedRowAndPurgesAnother()
        {
            // Two departments already marked deleted with isDelete '1'.
            site.Sql("His", "insert into G_B_Dept (DeptID,DeptName,HospitalID,isDelete) values ('T1','甲科','01','1'),('T2','乙科','01','1')");
            var b = await SignIn();
            await b.Get("/Admin/ConfrimDel.aspx");
            // hid_DelRight 1 tells the page that admin holds the delete right.
            Assert.Contains("id=\"hid_DelRight\" type=\"hidden\" value=\"1\"", b.Html);
            Assert.Contains("<td id='DeptName'>乙科</td>", b.Html);
            // Ajax posts the class name, method name and JSON arguments and returns the reply
            // body; a value of true means the call succeeded.
            Assert.Equal("{\"value\":true}", await b.Ajax("Admin.ConfrimDelete", "RecoTable", "{\"RowValue\":\"G_B_Dept#T1#0|\"}"));
            Assert.Equal("{\"value\":true}", await b.Ajax("Admin.ConfrimDelete", "DelTable", "{\"RowValue\":\"G_B_Dept#T2#0|\"}"));
            // Only one row is left, with isDelete 0: T1 was restored and T2 removed.
            Assert.Equal("0", site.Sql("His", "select group_concat(isDelete) from G_B_Dept where DeptID in ('T1','T2')"));
        }

        [Fact]
        public async Task ConfrimDelOffersPurgeOnlyWithTheDeleteRight()
        {
            // A clerk whose only role, MAINT, grants 数据维护 (data maintenance) gets hid_DelRight 0.
            site.Sql("His", "insert into G_B_Account (AccountID,Password,HospitalID) values ('clerk','clerk','01'); insert into G_B_Role values ('MAINT','录入员','数据维护'); insert into G_B_Account_Role values ('clerk','MAINT','录入员')");
            var b = await SignIn("clerk", "clerk");
            await b.Get("/Admin/ConfrimDel.aspx");
            Assert.Contains("id=\"hid_DelRight\" type=\"hidden\" value=\"0\"", b.Html);
        }

        /// <summary>
        /// One clinic item goes through a full cycle: add, search by part of its name, edit, copy
        /// into a second name row, delete a row, and then an Ajax check against a seeded item.
        /// </summary>
        [Fact]
        public async Task ClinicItemIsAddedFoundEditedCopiedAndDeleted()
        {
            var b = await SignIn();
            await b.Get("/Admin/Clinic_Item.aspx");
            await b.PostBack("btn_Save", "", ("ddl_Type", "02"), ("txt_Code", "T100"), ("txt_Name", "雾化吸入"), ("txt_Unit", "次"));
            Assert.Contains("添加成功", b.Html);
            // The search matches part of the name and hides other items such as 血常规.
            await b.PostBack("btn_refresh", "", ("txt_Name_S", "雾化"));
            Assert.Contains("雾化吸入", b.Html);
            Assert.DoesNotContain("血常规", b.Html);
            // DoubleClick$0 selects the grid's first row for editing.
            await b.PostBack("sgv1", "DoubleClick$0");
            await b.PostBack("btn_Save", "", ("txt_Name", "超声雾化"));
            Assert.Contains("修改成功", b.Html);
            // ctl02 is the grid's first data row, after the header row ctl01; copying it and
            // saving with a new unit adds a second name row.
            await b.PostBack("sgv1$ctl02$btnCopy");
            await b.PostBack("btn_Save", "", ("txt_Unit", "疗程"));
            Assert.Equal("超声雾化,超声雾化", site.Sql("His", "select group_concat(ClinicName) from Clinic_Item_Name where ClinicCode='T100'"));
            // Deleting the first row leaves one Clinic_Item row with code T100.
            await b.PostBack("sgv1$ctl02$btnDel");
            Assert.Equal(1L, site.Sql("His", "select count(*) from Clinic_Item where ClinicCode='T100'"));
            // isExistItemNum reports true for the seeded item C001 with unit 次.
            Assert.Equal("{\"value\":true}", await b.Ajax("Web.Admin.Clinic_Item", "isExistItemNum", "{\"strClinicClass\":\"01\",\"strClinicCode\":\"C001\",\"strSpec\":\"\",\"strUnit\":\"次\"}"));
        }

        [Fact]
        public async Task ClinicItemRefusesADuplicateKey()
        {
            var b = await SignIn();
            await b.Get("/Admin/Clinic_Item.aspx");
            // C001 already exists in class 01, so adding it again is refused with 记录已存在 (record
            // already exists).
            await b.PostBack("btn_Save", "", ("ddl_Type", "01"), ("txt_Code", "C001"), ("txt_Name", "又一个"), ("txt_Unit", "次"));
            Assert.Contains("记录已存在", b.Html);

            // the unit is part of the key too: a new unit is checked, and every name row moves to it
            site.Sql("His", "insert into Clinic_Item values ('01','C002','尿常规','','次','01'),('01','C002','尿检','','盒','01'); " +
                "insert into Clinic_Item_Name values ('01','C002','','盒','01','1','尿检','NJ',''),('01','C002','','盒','01','2','小便','XB','')");
            await b.PostBack("btn_refresh", "", ("txt_Name_S", "尿检"));
            await b.PostBack("sgv1", "DoubleClick$0");
            // Moving the second item to 次 would clash with the 尿常规 row that has the same code, so
            // the save is refused.
            await b.PostBack("btn_Save", "", ("txt_Unit", "次"));
            Assert.Contains("记录已存在", b.Html);
            await b.PostBack("sgv1", "DoubleClick$0");
            // 瓶 is free, so the save passes and both name rows move to the new unit.
            await b.PostBack("btn_Save", "", ("txt_Unit", "瓶"));
            Assert.Contains("修改成功", b.Html);
            Assert.Equal("瓶,瓶", site.Sql("His", "select group_concat(Unit order by ClinicNo) from Clinic_Item_Name where ClinicCode='C002'"));
        }

        /// <summary>
        /// The names popup rewrites every name row of one item from a single hidden field.
        /// </summary>
        [Fact]
        public async Task ClinicItemNamesAreRewrittenFromThePopup()
        {
            var b = await SignIn();
            await b.Get("/Admin/Clinic_Item_ChildPage.aspx?ClinicClass=02&ClinicCode=C100&Specification=&Unit=次");
            // Records are separated by ';' and fields by ','; a name containing an apostrophe is
            // stored as typed.
            await b.Click("btn_Save", ("hidRecordsValues", "1,针灸,ZJ,;2,O'Brien,OB,"));
            Assert.Contains("保存成功", b.Html);
            // The item takes the name given in the first record.
            Assert.Equal("针灸", site.Sql("His", "select ClinicName from Clinic_Item where ClinicCode='C100'"));
            Assert.Equal("针灸,O'Brien", site.Sql("His", "select group_concat(ClinicName order by ClinicNo) from Clinic_Item_Name where ClinicCode='C100'"));
        }

        /// <summary>
        /// Dept_VS_Ward links a department to the ward picked in the first grid, then edits that
        /// link's serial number in the second grid.
        /// </summary>
        [Fact]
        public async Task DeptVsWardLinksADepartmentWithASerialNumber()
        {
            var b = await SignIn();
            await b.Get("/Admin/Dept_VS_Ward.aspx");
            // DoubleClick$1 picks the second ward, shown as 二病区 and stored as W2.
            await b.PostBack("sgv1", "DoubleClick$1");
            Assert.Contains("<span id=\"labPaAreaName\">二病区</span>", b.Html);
            await b.PostBack("btn_Save", "", ("ddl_Unit", "D02"));
            Assert.Contains("添加成功", b.Html);
            // ctl02 is the first data row of the second grid, which holds the link just added.
            await b.PostBack("sgv2$ctl02$btnUpdate");
            await b.PostBack("btn_Save", "", ("txtNum", "5"));
            Assert.Contains("修改成功", b.Html);
            Assert.Equal(5, site.Sql("His", "select SerialNo from G_B_Dept_VS_Ward where WardCode='W2' and DeptCode='D02'"));
        }

        /// <summary>
        /// Fee types are saved by postback on FeeManage and by Ajax on FeeManageIndex; a repeated
        /// name is refused on FeeManage.
        /// </summary>
        [Fact]
        public async Task FeeTypesAreSavedOnBothScreens()
        {
            var b = await SignIn();
            await b.Get("/Admin/FeeManage.aspx");
            await b.PostBack("btn_Save", "", ("txt_Fee", "医保"), ("txtNumerator", "9"), ("txtDenominator", "10"), ("ddl_PriorityFlag", "1"));
            Assert.Contains("保存成功", b.Html);
            // The new fee type got No 2, a 9/10 price ratio and priority flag 1.
            Assert.Equal("2 9/10 1", site.Sql("His", "select concat(No,' ',PriceNumerator,'/',PriceDenominator,' ',PriorityFlag) from G_B_Fee_Type where FeeType='医保'"));
            await b.PostBack("btn_Save", "", ("txt_Fee", "医保"));
            // 该费别已存在 means this fee type already exists.
            Assert.Contains("该费别已存在", b.Html);
            await b.Get("/Admin/FeeManageIndex.aspx");
            // Fields shared by the save and the update; only no and AreaPatTypeNo differ between
            // the two calls.
            string fee = "\"Fee\":\"农合\",\"PhoneticCode\":\"NH\",\"WangCode\":\"\",\"HospitalID\":\"01\"";
            Assert.Equal("{\"value\":\"1\"}", await b.Ajax("Web.Admin.FeeManageIndex", "SaveFee", "{" + fee + ",\"no\":\"5\",\"AreaPatTypeNo\":\"3\"}"));
            // selectFee returns the name when that fee type exists for the hospital.
            Assert.Equal("{\"value\":\"农合\"}", await b.Ajax("Web.Admin.FeeManageIndex", "selectFee", "{\"Fee\":\"农合\",\"HospitalID\":\"01\"}"));
            Assert.Equal("{\"value\":\"1\"}", await b.Ajax("Web.Admin.FeeManageIndex", "UpdateFee", "{" + fee + ",\"no\":\"6\",\"AreaPatTypeNo\":\"4\"}"));
            // The update wrote No 6 and AreaPatTypeNo 4 to the same row.
            Assert.Equal("6 4", site.Sql("His", "select concat(No,' ',AreaPatTypeNo) from G_B_Fee_Type where FeeType='农合'"));
        }

        [Fact]
        public async Task PriceClassIsMappedToARecipeClass()
        {
            var b = await SignIn();
            await b.Get("/Admin/Price_vs_Recipe.aspx");
            await b.PostBack("btn_Save", "", ("ddl_Recipe", "2"), ("ddl_Price", "A"));
            Assert.Contains("添加成功", b.Html);
            // The saved mapping appears in the grid as 中成药 for recipe class 2, next to A and 西药费.
            Assert.Contains("<td>中成药</td><td>A</td><td>西药费</td>", b.Html);
        }

        /// <summary>
        /// A role is checked for a duplicate name by Ajax, added, edited to add a right, and then
        /// deleted only within its own subsystem.
        /// </summary>
        [Fact]
        public async Task RoleIsAddedWithItsRightsEditedAndDeleted()
        {
            var b = await SignIn();
            await b.Get("/Admin/GroupEdit.aspx?strAct=add&subSysID=MAINT");
            Assert.Equal("{\"value\":false}", await b.Ajax("Web.Admin.GroupEdit", "GetIsSameRoleName", "{\"strSubSysID\":\"MAINT\",\"strRoleName\":\"系统管理员\"}"));
            // The role name holds an apostrophe; chkRights$1 ticks 数据维护.
            await b.Click("btnSave", ("RoleName", "O'Neil组"), ("chkRights$1", "数据维护"));
            Assert.Contains("添加角色成功", b.Html);
            // The second save edits the role created by the first, adding 数据删除 (data deletion);
            // the stored rights come back comma-joined.
            await b.Click("btnSave", ("chkRights$0", "数据删除"));
            Assert.Contains("修改角色成功", b.Html);
            Assert.Equal("数据删除,数据维护", site.Sql("His", "select RoleRight from G_B_Role where RoleName='O''Neil组'"));
            // A role with the same name in another subsystem must survive the delete.
            site.Sql("His", "insert into G_B_Role values ('OTHER', 'O''Neil组', '')");
            await b.Click("btnDel");
            Assert.Contains("删除角色成功", b.Html);
            // The LIKE pattern matches the name with its apostrophe, and only OTHER's row is left.
            Assert.Equal("OTHER", site.Sql("His", "select group_concat(SubsysID) from G_B_Role where RoleName like 'O%Neil组'"));
        }

        /// <summary>
        /// Modules are renamed, exported, filtered by query string and deleted through ticked rows.
        /// </summary>
        [Fact]
        public async Task ModulesAreEditedExportedAndDeleted()
        {
            site.Sql("His", "insert into G_S_Module (ModuleId, ModuleName) values ('X1','待删一'),('X2','待删二')");
            var b = await SignIn();
            await b.Get("/Admin/ModuleEdit.aspx?strAct=mod&ModuleId=M02");
            await b.Click("btnSave", ("txtModuleName", "病区对照"));
            Assert.Contains("修改模块成功", b.Html);
            await b.Get("/Admin/ModuleList.aspx");
            // The export reply is an HTML table with the column titles 模块ID and 模块名称.
            await b.Click("btnExcel");
            Assert.Contains("<td>模块ID</td><td>模块名称</td>", b.Html);
            Assert.Contains("<td>M02</td><td>病区对照</td>", b.Html);
            // A column=value pair in the query string filters the list, so only M02 is shown.
            await b.Get("/Admin/ModuleList.aspx?ModuleId=M02");
            Assert.Contains(">M02<", b.Html);
            Assert.DoesNotContain(">M01<", b.Html);
            await b.Get("/Admin/ModuleList.aspx");
            // Rows ctl04 and ctl05 are the third and fourth data rows, which hold X1 and X2, so
            // only M01 and M02 remain.
            await b.PostBack("btnDel", "", ("sgvGrid$ctl04$chk", "on"), ("sgvGrid$ctl05$chk", "on"));
            Assert.Equal("M01,M02", site.Sql("His", "select group_concat(ModuleId order by ModuleId) from G_S_Module"));
        }

        /// <summary>
        /// Outer codes are added and updated in the top frame, listed in the bottom frame, and
        /// deleted from that list.
        /// </summary>
        [Fact]
        public async Task OuterCodeIsAddedUpdatedListedAndDeleted()
        {
            var b = await SignIn();
            Assert.Contains("System_OuterCode_Top.aspx", b.Html);
            await b.Get("/Admin/System_OuterCode_Top.aspx");
            await b.Click("btn_Add", ("txt_OcTable", "G_B_Fee_Type"), ("txt_OcField", "FeeType"), ("txt_OcFieldTitle", "费别"), ("ddl_OcStatisFlag", "3"));
            Assert.Contains("value=\"新增成功\"", b.Html);
            // The update finds the row by its old table and field names, given in the txt_old
            // fields.
            await b.Click("btn_Update", ("txt_old_OcTable", "G_B_Fee_Type"), ("txt_old_OcField", "FeeType"), ("txt_OcFieldTitle", "费别名称"));
            Assert.Contains("value=\"修改成功\"", b.Html);
            await b.Get("/Admin/System_OuterCode_Buttom.aspx");
            Assert.Contains("<td>G_B_Fee_Type</td><td>FeeType</td><td>费别名称</td>", b.Html);
            // The list shows statistics flags as text, such as 按日统计 (by day).
            Assert.Contains("按日统计", b.Html);
            await b.PostBack("sgv1", "DoubleClick$1"); // the top frame's list gets the flag's code
            Assert.Contains("getElementById('ddl_OcStatisFlag').value='3'", b.Html);
            // img_del in row ctl03, the second data row, deletes the outer code added above.
            await b.PostBack("sgv1$ctl03$img_del");
            Assert.Equal(0L, site.Sql("His", "select count(*) from G_B_OuterCode where OcTable='G_B_Fee_Type'"));
        }

        /// <summary>
        /// Report_Print_Index sends a visitor without a session to /Default.aspx. After sign-in,
        /// ReBuildSource rebuilds the rows, two of them for hospital 01.
        /// </summary>
        [Fact]
        public async Task ReportPrintSourceIsRebuiltAfterSignIn()
        {
            var b = new Browser();
            await b.Get(site.WebUrl + "Admin/Report_Print_Index.aspx");
            Assert.Equal("/Default.aspx", b.Url.AbsolutePath);
            b = await SignIn();
            await b.Get("/Admin/Report_Print_Index.aspx");
            Assert.Equal("{\"value\":\"1\"}", await b.Ajax("Web.Admin.Report_Print_Index", "ReBuildSource", "{}"));
            Assert.Equal(2L, site.Sql("His", "select count(*) from G_B_Report_Print where HospitalID='01'"));
        }

        /// <summary>
        /// btnCrdata writes js/data/localdata.js, whose entries pair a name with its letter code.
        /// </summary>
        [Fact]
        public async Task LocalDataSourceFileIsWritten()
        {
            var b = await SignIn();
            await b.Get("/Admin/CreateLocalDataSource.aspx");
            await b.Click("btnCrdata");
            Assert.Contains("生成成功", b.Html);
            Assert.Contains("[\"阿莫西林\",\"AMXL\"]", await b.Get("/js/data/localdata.js"));
        }

        /// <summary>
        /// Opening the Log4Net page writes a line with the logger name and 测试成功 (test succeeded) to
        /// hospital.log under the data folder.
        /// </summary>
        [Fact]
        public async Task Log4NetTestPageWritesTheLog()
        {
            var b = await SignIn();
            Assert.Contains("Log4Net测试程序", await b.Get("/Admin/System_Log4Net.aspx"));
            Assert.Contains("Web.Admin.Log4netTest - 测试成功", System.IO.File.ReadAllText(System.IO.Path.Combine(site.DataDir, "log", "hospital.log")));
            Assert.Contains("name=\"Button1\"", await b.Get("/Admin/TestEdit.aspx"));
        }
    }
}
