<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.CopyJobSpecs" %>
<html>
<head><title>Search job specs</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<table>
  <tr><td>Job id</td><td><asp:TextBox id="searchJobId" runat="server" /></td><td><asp:Button id="btnSearchByJobId" runat="server" Text="Search by id" /></td></tr>
  <tr><td>Text</td><td><asp:TextBox id="searchText" runat="server" /></td><td><asp:Button id="btnSearchByText" runat="server" Text="Search by text" /></td></tr>
  <tr><td>Company</td><td><asp:DropDownList id="searchCompanyList" runat="server" /></td><td><asp:Button id="btnSearchByCompany" runat="server" Text="Search by company" /></td></tr>
  <tr><td>Management function</td><td><asp:DropDownList id="searchManagementFunctionList" runat="server" /></td><td><asp:Button id="btnSearchByManagementFunction" runat="server" Text="Search by function" /></td></tr>
  <tr><td>Industry</td><td><asp:DropDownList id="searchIndustryList" runat="server" /></td><td><asp:Button id="btnSearchByIndustry" runat="server" Text="Search by industry" /></td></tr>
</table>
<asp:Label id="lblOutput" runat="server" ForeColor="Red" />
<asp:Label id="message" runat="server" />
<asp:Panel id="ExistingJobSpecsPanel" runat="server" Visible="False">
<asp:DataGrid id="jobSpecs" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" CellPadding="3">
  <PagerStyle Mode="NumericPages" />
  <Columns>
    <asp:TemplateColumn><ItemTemplate><input type="radio" name="SelectedJobSid" value='<%# DataBinder.Eval(Container.DataItem, "Sid") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="Sid" HeaderText="Id" />
    <asp:BoundColumn DataField="positionName" HeaderText="Job title" />
    <asp:BoundColumn DataField="CompanyName" HeaderText="Company" />
    <asp:BoundColumn DataField="CreationDate" HeaderText="Posted" DataFormatString="{0:yyyy-MM-dd}" />
  </Columns>
</asp:DataGrid>
<table>
  <tr><td>Copy the chosen spec to company</td><td><asp:DropDownList id="copyCompanyList" runat="server" AutoPostBack="True" /></td></tr>
  <tr><td>User</td><td><asp:DropDownList id="userList" runat="server" /></td></tr>
  <tr><td>Chosen spec</td><td><asp:Label id="lblSelectedJobSid" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="NonExistingJobSpecsPanel" runat="server" Visible="False">
<p>No job specs found.</p>
</asp:Panel>
</form>
</body>
</html>
