<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.TempJALROFENControl" %>
<asp:DataGrid id="JALROFENDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemDataBound="JALROFENDataGrid_OnItemDataBound">
  <Columns>
    <asp:TemplateColumn>
      <ItemTemplate><asp:LinkButton id="lnkEdit" runat="server" OnCommand="lnkEdit_Comand" CommandArgument='<%# Eval("MatrixJALROFENSid") + "," + Eval("MatrixType") %>' Text="Edit" /></ItemTemplate>
    </asp:TemplateColumn>
    <asp:BoundColumn DataField="Sid" HeaderText="Id" />
    <asp:BoundColumn DataField="MatrixType" HeaderText="Matrix" />
    <asp:BoundColumn DataField="Kind" HeaderText="Kind" />
    <asp:BoundColumn DataField="Description" HeaderText="Text" />
    <asp:BoundColumn DataField="IsActive" HeaderText="Active" />
    <asp:BoundColumn DataField="IsDisplayed" HeaderText="Displayed" />
    <asp:BoundColumn DataField="ShowInSpecial" HeaderText="In special" />
    <asp:BoundColumn DataField="SubCategorySid" HeaderText="Sub-category" />
    <asp:BoundColumn DataField="CreatedByName" HeaderText="Created by" />
    <asp:BoundColumn DataField="CreatedDate" HeaderText="Created" DataFormatString="{0:MMM dd, yyyy}" />
    <asp:BoundColumn DataField="UpdatedByName" HeaderText="Updated by" />
    <asp:BoundColumn HeaderText="Updated" />
  </Columns>
</asp:DataGrid>
