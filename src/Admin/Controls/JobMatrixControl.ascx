<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobMatrixControl" %>
<table>
  <tr><td>Management function</td><td><asp:DropDownList id="managementFunctionList" runat="server" /></td></tr>
  <tr><td>Level of position</td><td><asp:DropDownList id="levelofPositionList" runat="server" /></td></tr>
  <tr><td>Business function</td><td><asp:DropDownList id="businessFunctionList" runat="server" /></td></tr>
  <tr><td>Industry</td><td><asp:DropDownList id="industryList" runat="server" /></td></tr>
</table>
