<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.BrowseCVWriter" %>
<h3><asp:Label id="BrowseLable" runat="server" Text="CV-writer candidates" /></h3>
<table>
<tr>
<td><asp:DropDownList id="FilterColumnsList" runat="server" /></td>
<td><asp:DropDownList id="FilterOperaterList" runat="server">
<asp:ListItem Value="0" Text="(operator)" />
<asp:ListItem Value=" = " Text="=" />
<asp:ListItem Value=" &lt;&gt; " Text="&lt;&gt;" />
<asp:ListItem Value=" &gt; " Text="&gt;" />
<asp:ListItem Value=" &lt; " Text="&lt;" />
<asp:ListItem Value=" Like " Text="Like" />
</asp:DropDownList></td>
<td><asp:TextBox id="FilterStrTextBox" runat="server" /></td>
<td><asp:Button id="FilterButton" runat="server" Text="Filter" /></td>
<td><asp:ImageButton id="ModifyImageButton" runat="server" Visible="false" /><asp:ImageButton id="DeleteImageButton" runat="server" Visible="false" /></td>
</tr>
</table>
<p>Sorted by: <asp:Label id="lblSortBy" runat="server" /></p>
<asp:DataGrid id="browseCandidateDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" OnSortCommand="Sort_Grid" OnItemCommand="Item_Click" CellPadding="3">
<PagerStyle Mode="NumericPages" />
<Columns>
<asp:TemplateColumn HeaderText="ID" SortExpression="CandidateID"><ItemTemplate><asp:Label id="candidateID" runat="server" Text='<%# Eval("CandidateID") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Name" SortExpression="Name"><ItemTemplate><asp:LinkButton runat="server" OnClick="ResumeSummary" CommandArgument='<%# Eval("CandidateID") %>' Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn HeaderText="E-mail" DataField="Email" SortExpression="Email" />
<asp:TemplateColumn HeaderText="Job" SortExpression="JobID"><ItemTemplate><asp:Label id="JobID" runat="server" Text='<%# Eval("JobID") %>' Visible="false" /><asp:LinkButton runat="server" OnClick="PositionSummary" CommandArgument='<%# Eval("JobID") %>' Text='<%# Eval("JobID") %>' Visible='<%# Convert.ToInt32(Eval("JobID")) > 0 %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn HeaderText="Registered" DataField="RegistrationDate" SortExpression="RegistrationDate" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundColumn HeaderText="Applied" DataField="AppliedDate" SortExpression="AppliedDate" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundColumn HeaderText="Status" DataField="Status" SortExpression="Status" />
<asp:TemplateColumn HeaderText="Deleted"><ItemTemplate><asp:CheckBox id="isDeleted" runat="server" Checked='<%# Eval("isDeleted") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Remarks"><ItemTemplate><asp:TextBox id="txtRemarks" runat="server" Text='<%# Eval("Remarks") %>' /> <asp:Button id="btnAccept" runat="server" Text="Save" CommandArgument='<%# Eval("CandidateID") + "`" + Eval("JobID") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
