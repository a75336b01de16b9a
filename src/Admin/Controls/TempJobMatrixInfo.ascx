<%@ Control Language="C#" AutoEventWireup="true" Inherits="Admin.Controls.TempJobMatrixInfo" %>
<table>
  <tr><td>Management function</td><td><asp:Label id="lblMgmFunction" runat="server" /></td><td>Level</td><td><asp:Label id="lblLevel" runat="server" /></td></tr>
  <tr><td>Business function</td><td><asp:Label id="lblBusinessFunc" runat="server" /></td><td>Industry</td><td><asp:Label id="lblIndustry" runat="server" /></td></tr>
  <tr><td>Common matrix</td><td><asp:Label id="lblCommonMatrixID" runat="server" /></td><td>Special matrix</td><td><asp:Label id="lblSpecialMatrixID" runat="server" /></td></tr>
</table>
