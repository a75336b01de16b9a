<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobGoalDelete" %>
<h3><asp:Label id="deleteConfirm" runat="server" /></h3>
<table id="table1" runat="server">
  <tr><td>Goal</td><td><asp:Label id="name" runat="server" /></td></tr>
  <tr><td>Displayed</td><td><asp:CheckBox id="isDisplayted" runat="server" Enabled="false" /></td></tr>
  <tr>
    <td></td>
    <td><asp:Button id="btnSubmit" runat="server" Text="Delete" /> <asp:Button id="btnCancel" runat="server" Text="Cancel" /></td>
  </tr>
</table>
