<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Logs.BrowseLoginAudit" %>
<%@ Register TagPrefix="igsch" Namespace="Infragistics.WebUI.WebSchedule" Assembly="Infragistics.WebUI" %>
<html>
<head><title>Login audit</title></head>
<body>
<form runat="server">
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Login audit</h3>
<table>
<tr><td>From</td><td><igsch:WebDateChooser id="DateFrom" runat="server" /></td>
<td>To</td><td><igsch:WebDateChooser id="DateTo" runat="server" /></td>
<td><asp:Button id="buttonRefresh" runat="server" Text="Refresh" /></td></tr>
<tr><td>Filter</td><td colspan="4"><asp:DropDownList id="FilterColumnsList" runat="server" />
<asp:DropDownList id="FilterOperaterList" runat="server">
<asp:ListItem Value="0">Filter Operator</asp:ListItem>
<asp:ListItem Value=" = ">=</asp:ListItem>
<asp:ListItem Value=" &lt; " Text="&lt;" />
<asp:ListItem Value=" &gt; " Text="&gt;" />
<asp:ListItem Value=" &lt;&gt; " Text="&lt;&gt;" />
<asp:ListItem Value=" Like ">Like</asp:ListItem>
</asp:DropDownList>
<asp:TextBox id="FilterStrTextBox" runat="server" /> <asp:Button id="FilterButton" runat="server" Text="Filter" /></td></tr>
</table>
Sorted by <asp:Label id="lblSortBy" runat="server" />
<asp:DataGrid id="browseLoginAuditDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="20">
<Columns>
<asp:BoundColumn DataField="Sid" HeaderText="LoginAuditID" SortExpression="Sid" />
<asp:BoundColumn DataField="LoggedInSid" HeaderText="User" SortExpression="LoggedInSid" />
<asp:BoundColumn DataField="EmailAddress" HeaderText="E-mail" SortExpression="EmailAddress" />
<asp:BoundColumn DataField="UserType" HeaderText="User type" SortExpression="UserType" />
<asp:BoundColumn DataField="loginSuccess" HeaderText="Success" SortExpression="loginSuccess" />
<asp:BoundColumn DataField="isAdmin" HeaderText="Admin" SortExpression="isAdmin" />
<asp:BoundColumn DataField="loggedDate" HeaderText="Date" SortExpression="loggedDate" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
