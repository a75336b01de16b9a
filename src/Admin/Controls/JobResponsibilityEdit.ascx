<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobResponsibilityEdit" %>
<h3><asp:Label id="title" runat="server" /> responsibility</h3>
<table id="Job" runat="server">
  <tr>
    <td>Responsibility</td>
    <td><asp:TextBox id="name" runat="server" />
      <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="Enter the responsibility." /></td>
  </tr>
  <tr><td>Displayed</td><td><asp:CheckBox id="isDisplay" runat="server" /></td></tr>
  <tr>
    <td></td>
    <td><asp:Button id="submit" runat="server" Text="Save" /> <asp:Button id="cancel" runat="server" Text="Cancel" CausesValidation="false" /></td>
  </tr>
</table>
