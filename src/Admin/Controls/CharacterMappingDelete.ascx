<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.CharacterMappingDelete" %>
<h3><asp:Label id="deleteConfirm" runat="server" /></h3>
<table id="table1" runat="server">
  <tr><td>Free-form character</td><td><asp:Label id="txtFreeFormJobTitle" runat="server" /></td></tr>
  <tr><td>Mapped to</td><td><asp:Label id="txtCurrentMapped" runat="server" /></td></tr>
  <tr>
    <td></td>
    <td><asp:Button id="btnRemoveMapping" runat="server" Text="Remove mapping" Visible="false" />
      <asp:Button id="btnRemoveJobTitle" runat="server" Text="Delete character" />
      <asp:Button id="btnCancel" runat="server" Text="Cancel" /></td>
  </tr>
</table>
