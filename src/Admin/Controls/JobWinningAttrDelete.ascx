<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobWinningAttrDelete" %>
<h3><asp:Label id="lblDeleteConfirm" runat="server" /></h3>
<table id="frmJobTitleEdit" runat="server">
  <tr><td>Winning attribute</td><td><asp:Label id="lblName" runat="server" /></td></tr>
  <tr><td>Category</td><td><asp:Label id="lblCategory" runat="server" /></td></tr>
  <tr>
    <td></td>
    <td><asp:Button id="btnSubmit" runat="server" Text="Delete" /> <asp:Button id="btnCancel" runat="server" Text="Cancel" /></td>
  </tr>
</table>
