<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.BrowseNewCompany" %>
<h3><asp:Label id="BrowseLable" runat="server" Text="New companies" /></h3>
<table><tr>
<td><asp:DropDownList id="FilterColumnsList" runat="server" /></td>
<td><asp:DropDownList id="FilterOperaterList" runat="server"><asp:ListItem Value=" = ">=</asp:ListItem><asp:ListItem Value=" Like ">Like</asp:ListItem></asp:DropDownList></td>
<td><asp:TextBox id="FilterStrTextBox" runat="server" /></td>
<td><asp:Button id="FilterButton" runat="server" Text="Filter" /></td>
</tr></table>
<asp:ImageButton id="ModifyImageButton" runat="server" Visible="false" /><asp:ImageButton id="DeleteImageButton" runat="server" Visible="false" />
<asp:DataGrid id="BrowseCompanyDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PagerStyle-Mode="NumericPages" OnPageIndexChanged="Page_Grid" OnItemDataBound="BrowseCompanyDataGrid_ItemDataBound">
<Columns>
<asp:TemplateColumn HeaderText="Deleted"><ItemTemplate><asp:CheckBox id="isDeleted" runat="server" Checked='<%# Convert.ToBoolean(Eval("isDeleted")) %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Sid"><ItemTemplate><asp:Label id="companySid" runat="server" Text='<%# Eval("companySid") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Company (users)"><ItemTemplate><asp:LinkButton runat="server" OnClick="BrowseUser" CommandArgument='<%# Eval("companySid") + ";" + Eval("name") %>' Text='<%# Eval("name") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="contactName" HeaderText="User" />
<asp:BoundColumn DataField="contactEmail" HeaderText="Contact e-mail" />
<asp:BoundColumn DataField="regNo" HeaderText="Reg. no." />
<asp:BoundColumn DataField="Address1" HeaderText="Address" />
<asp:BoundColumn DataField="Phone3Phone" HeaderText="Phone" />
<asp:BoundColumn DataField="companyStatus" HeaderText="Status" />
<asp:TemplateColumn><ItemTemplate><asp:Button id="btnAccept" runat="server" Text="Accept" OnClick="AcceptCompany" CommandArgument='<%# Eval("companySid") %>' /> <asp:Button runat="server" Text="Reject" OnClick="RejectCompany" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
