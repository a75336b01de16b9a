using System.Threading.Tasks;
using Xunit;

namespace Site.Tests
{
    [Collection("Site")]
    public class HospitalTests
    {
        readonly SiteFixture site;
        public HospitalTests(SiteFixture site) { this.site = site; }

        async Task<Browser> SignIn(string account = "admin", string password = "admin")
        {
            var b = new Browser();
            await b.Get(site.WebUrl + "Default.aspx");
            await b.Click("btnLogin", ("txtAccount", account), ("txtPassword", password));
            return b;
        }

        [Fact]
        public async Task SignInOpensTheStartPage()
        {
            var b = await SignIn();
            Assert.Equal("/Admin/Index.aspx", b.Url.AbsolutePath);
            Assert.Contains("系统外码维护", b.Html);
        }

        [Fact]
        public async Task AWrongPasswordIsRefused()
        {
            var b = await SignIn(password: "wrong");
            Assert.Equal("/Default.aspx", b.Url.AbsolutePath);
            Assert.Contains("账号或密码错误", b.Html);
        }

        [Fact]
        public async Task ColumnSelectSavesTheChosenColumns()
        {
            var b = await SignIn();
            await b.Get("/Admin/ColumnSelect.aspx?srcname=G_B_Dept");
            Assert.Contains("科室名称", b.Html);
            await b.Click("subtn", ("column", "DeptID,DeptName")); // what a browser posts for two ticked boxes
            Assert.Equal("DeptID,DeptName", site.Sql("His", "select group_concat(FieldName order by FieldName) from G_S_Table_Field where TableName='G_B_Dept' and isList='1'"));
        }

        [Fact]
        public async Task ConfrimDelRestoresOneDeletedRowAndPurgesAnother()
        {
            site.Sql("His", "insert into G_B_Dept (DeptID,DeptName,HospitalID,isDelete) values ('T1','甲科','01','1'),('T2','乙科','01','1')");
            var b = await SignIn();
            await b.Get("/Admin/ConfrimDel.aspx");
            Assert.Contains("id=\"hid_DelRight\" type=\"hidden\" value=\"1\"", b.Html);
            Assert.Contains("<td id='DeptName'>乙科</td>", b.Html);
            Assert.Equal("{\"value\":true}", await b.Ajax("Admin.ConfrimDelete", "RecoTable", "{\"RowValue\":\"G_B_Dept#T1#0|\"}"));
            Assert.Equal("{\"value\":true}", await b.Ajax("Admin.ConfrimDelete", "DelTable", "{\"RowValue\":\"G_B_Dept#T2#0|\"}"));
            Assert.Equal("0", site.Sql("His", "select group_concat(isDelete) from G_B_Dept where DeptID in ('T1','T2')"));
        }

        [Fact]
        public async Task ConfrimDelOffersPurgeOnlyWithTheDeleteRight()
        {
            site.Sql("His", "insert into G_B_Account (AccountID,Password,HospitalID) values ('clerk','clerk','01'); insert into G_B_Role values ('MAINT','录入员','数据维护'); insert into G_B_Account_Role values ('clerk','MAINT','录入员')");
            var b = await SignIn("clerk", "clerk");
            await b.Get("/Admin/ConfrimDel.aspx");
            Assert.Contains("id=\"hid_DelRight\" type=\"hidden\" value=\"0\"", b.Html);
        }
    }
}
