<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobTitleDelete" %>
<h3><asp:Label id="lblDeleteConfirm" runat="server" /></h3>
<table id="frmJobTitleEdit" runat="server">
  <tr><td>Job title</td><td><asp:Label id="lblName" runat="server" /></td></tr>
  <tr><td>Functional specialty</td><td><asp:Label id="lblJobSpecialty" runat="server" /></td></tr>
  <tr>
    <td></td>
    <td><asp:Button id="btnSubmit" runat="server" Text="Delete" /> <asp:Button id="btnCancel" runat="server" Text="Cancel" /></td>
  </tr>
</table>
