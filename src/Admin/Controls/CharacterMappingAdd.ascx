<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.CharacterMappingAdd" %>
<h3>Add a free-form character</h3>
<table id="Job" runat="server">
  <tr>
    <td>Free-form character</td>
    <td><asp:TextBox id="name" runat="server" />
      <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="Enter the character." /></td>
  </tr>
  <tr>
    <td></td>
    <td><asp:Button id="submit" runat="server" Text="Add" /> <asp:Button id="cancel" runat="server" Text="Cancel" CausesValidation="false" /></td>
  </tr>
</table>
<asp:Label id="message" runat="server" />
