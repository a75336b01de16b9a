<%@ Control Language="C#" AutoEventWireup="true" Inherits="Admin.Controls.TempMatrixJALROFEN" %>
<h4>Staged entries</h4>
<div id="frm" runat="server" style="overflow:auto;">
<asp:DataGrid id="TempJALROFENDataGrid" runat="server" AutoGenerateColumns="false" OnItemDataBound="TempJALROFENDataGrid_ItemDataBound" OnDeleteCommand="TempJALROFENDataGrid_Delete">
  <Columns>
    <asp:BoundColumn DataField="Kind" HeaderText="Kind" />
    <asp:BoundColumn DataField="Description" HeaderText="Text" />
    <asp:BoundColumn DataField="IsDisplayed" HeaderText="Displayed" />
    <asp:BoundColumn DataField="SubCategorySid" HeaderText="Sub-category" />
    <asp:TemplateColumn>
      <ItemTemplate><asp:LinkButton id="btnRemove" runat="server" OnCommand="btnRemove_Clicked" CommandArgument='<%# Eval("Sid") %>' CausesValidation="false" Text="Remove" /></ItemTemplate>
    </asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
</div>
<asp:Button id="btnDeleteAll" runat="server" Text="Delete all" OnClick="btnDeleteAll_Clicked" CausesValidation="false" />
<asp:Button id="btnSubmit" runat="server" Text="Compare" OnClick="btnSubmit_Clicked" CausesValidation="false" />
<table>
  <tr><td>Matrix</td><td><asp:Label id="lblMatrixType" runat="server" /> <asp:Label id="lblDataID" runat="server" /></td></tr>
  <tr><td>Kind</td><td><asp:DropDownList id="dpdDataTypes" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdDataTypes_selectedIndexChanged">
    <asp:ListItem Value="">* Select *</asp:ListItem>
    <asp:ListItem>Goals</asp:ListItem>
    <asp:ListItem>Responsibilities</asp:ListItem>
    <asp:ListItem>Winning Attributes</asp:ListItem>
  </asp:DropDownList> <asp:DropDownList id="dpdSubCategory" runat="server" /></td></tr>
  <tr><td>Text</td><td><asp:TextBox id="jalrofenDescription" runat="server" Columns="60" />
    <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="jalrofenDescription" Display="Dynamic" ErrorMessage="Enter the text." />
    <asp:CustomValidator id="CustomValidator1" runat="server" Display="Dynamic" OnServerValidate="CustomValidation" /></td></tr>
  <tr><td>Displayed</td><td><asp:CheckBox id="chkDisplay" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button id="Button1" runat="server" Text="Add" OnClick="btnAdd_Clicked" /></td></tr>
</table>
