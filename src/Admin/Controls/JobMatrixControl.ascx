<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobMatrixControl" %>
<table>
  <tr><td>Management function</td><td><asp:DropDownList id="managementFunctionList" runat="server" AutoPostBack="true" /></td></tr>
  <tr><td>Level of position</td><td><asp:DropDownList id="levelofPositionList" runat="server" AutoPostBack="true" /></td></tr>
  <tr><td>Business function</td><td><asp:DropDownList id="businessFunctionList" runat="server" AutoPostBack="true" /></td></tr>
  <tr><td>Industry</td><td><asp:DropDownList id="industryList" runat="server" AutoPostBack="true" /></td></tr>
</table>
