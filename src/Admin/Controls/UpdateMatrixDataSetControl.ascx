<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.UpdateMatrixDataSetControl" %>
<table>
  <tr><td>Description</td><td><asp:TextBox id="textBoxDescription" runat="server" /></td></tr>
  <tr><td>Active</td><td><asp:CheckBox id="textboxActive" runat="server" /></td></tr>
</table>
