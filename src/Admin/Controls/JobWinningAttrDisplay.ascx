<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobWinningAttrsDisplay" %>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="Name" HeaderText="Winning attribute" />
    <asp:TemplateColumn HeaderText="Category"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "JobWinningAttrCategory.Name") %></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="IsDisplayed" HeaderText="Displayed" />
    <asp:TemplateColumn>
      <ItemTemplate>
        <asp:LinkButton runat="server" CommandName="Edit" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "ID") %>' Text="Edit" />
        <asp:LinkButton runat="server" CommandName="Remove" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "ID") %>' Text="Remove" />
      </ItemTemplate>
    </asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Label id="lblNoFound" runat="server" />
<p><asp:Button id="btnAddNew" runat="server" Text="Add New" /></p>
