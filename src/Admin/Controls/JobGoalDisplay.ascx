<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobGoalsDisplay" %>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="Name" HeaderText="Goal" />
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
