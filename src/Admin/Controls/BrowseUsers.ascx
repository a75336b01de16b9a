<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.BrowseUsers" %>
<p>Users of <asp:Label id="lblCompanyname" runat="server" /> <asp:Label id="lblDivision" runat="server" /> <asp:Label id="lblAddress" runat="server" /> <asp:Label id="lblAddress2" runat="server" /> <asp:Label id="lblAddress3" runat="server" /></p>
<table><tr><td><asp:DropDownList id="FilterColumnsList" runat="server" /></td>
<td><asp:DropDownList id="FilterOperaterList" runat="server"><asp:ListItem Value=" = ">=</asp:ListItem><asp:ListItem Value=" like ">Starts with</asp:ListItem></asp:DropDownList></td>
<td><asp:TextBox id="FilterStrTextBox" runat="server" /></td><td><asp:Button id="FilterButton" runat="server" Text="Filter" /></td>
<td><asp:Button id="addUser" runat="server" Text="Add user" OnClick="AddUser" /></td></tr></table>
<input type="hidden" id="hiddenCompanyUserSid" runat="server" /><input type="hidden" id="hiddenCompanyName" runat="server" />
<asp:DataGrid id="BrowseUserDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" PagerStyle-Mode="NumericPages" OnPageIndexChanged="Page_Grid">
<Columns>
<asp:TemplateColumn HeaderText="Name"><ItemTemplate><asp:LinkButton runat="server" OnClick="UpdateUser" CommandArgument='<%# Eval("companySid") + ";" + Eval("companyName") + ";" + Eval("companyUserSid") %>' Text='<%# Eval("firstName") + " " + Eval("lastName") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="emailAddress" HeaderText="E-mail" /><asp:BoundColumn DataField="userType" HeaderText="Type" /><asp:BoundColumn DataField="isAdmin" HeaderText="Admin" />
</Columns>
</asp:DataGrid>
<asp:Panel id="panelBrowse" runat="server" Visible="false">
<asp:Panel id="PanelSearchTitle" runat="server"><asp:Label id="lbFirstName" runat="server" /></asp:Panel><asp:Panel id="PanelUpdateSuccessful" runat="server">Saved.</asp:Panel>
<asp:DropDownList id="DpdPositions" runat="server" /><asp:ImageButton id="ModifyImageButton" runat="server" /><asp:ImageButton id="DeleteImageButton" runat="server" />
<asp:DataGrid id="UserListDataGrid" runat="server" AutoGenerateColumns="false"><Columns><asp:TemplateColumn><ItemTemplate><asp:CheckBox id="isDeleted" runat="server" /><asp:Label id="userSid" runat="server" /><asp:LinkButton runat="server" OnClick="ViewDetail" Text="View" /> <asp:LinkButton runat="server" OnClick="ModifyUser" Text="Modify" /></ItemTemplate></asp:TemplateColumn></Columns></asp:DataGrid>
<asp:Button id="btnSubmit" runat="server" Text="Submit" />
</asp:Panel>
