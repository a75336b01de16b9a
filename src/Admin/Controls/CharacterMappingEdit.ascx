<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.CharacterMappingEdit" %>
<table>
  <tr><td>Free-form character</td><td><asp:Label id="txtFreeFormCharacter" runat="server" /></td></tr>
  <tr><td>Mapped to</td><td><asp:Label id="txtCurrentMapped" runat="server" /></td></tr>
  <tr>
    <td><asp:Label id="lblJobSpecialtySelect" runat="server" Visible="false" /></td>
    <td><asp:DropDownList id="ddlJobSpecialtySelect" runat="server" Visible="false" /></td>
  </tr>
  <tr>
    <td></td>
    <td><asp:TextBox id="txtKeyWords" runat="server" Visible="false" /> <asp:Button id="btnGo" runat="server" Text="Go" Visible="false" /></td>
  </tr>
</table>
<p>Choose the master character:</p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true">
  <PagerStyle Mode="NumericPages" />
  <Columns>
    <asp:BoundColumn DataField="Name" HeaderText="Character" />
    <asp:TemplateColumn>
      <ItemTemplate>
        <asp:LinkButton runat="server" CommandName="Edit" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "ID") %>' Text="Map" />
      </ItemTemplate>
    </asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Label id="lblNoFound" runat="server" />
<p><asp:Button id="btnBack" runat="server" Text="Back" Visible="false" /></p>
