<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.CharacterMapping" %>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanged="DataGrid1_Page">
  <PagerStyle Mode="NumericPages" />
  <Columns>
    <asp:BoundColumn DataField="Name" HeaderText="Free-form character" />
    <asp:TemplateColumn HeaderText="Mapped to"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "MappedCharacter.Name") %></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn>
      <ItemTemplate>
        <asp:LinkButton runat="server" CommandName="Edit" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "ID") %>' Text="Edit" />
        <asp:LinkButton runat="server" CommandName="Remove" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "ID") %>' Text="Remove" />
      </ItemTemplate>
    </asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Label id="message" runat="server" />
<asp:Button id="cmdPrev" runat="server" Text="Previous" Visible="false" />
<asp:Label id="lblCurrentPage" runat="server" Visible="false" />
<asp:Button id="cmdNext" runat="server" Text="Next" Visible="false" />
<p><asp:Button id="btnAddNew" runat="server" Text="Add New" /></p>
