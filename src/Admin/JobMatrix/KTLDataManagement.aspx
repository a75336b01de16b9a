<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.KTLDataManagement" %>
<%@ Register TagPrefix="uc" TagName="FilterControl" Src="~/Controls/FilterControl.ascx" %>
<html>
<head><title>Keyword data</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<h3>Keyword data</h3>
<table>
  <tr><td>Industry</td><td><asp:DropDownList id="industryList" runat="server" /></td></tr>
  <tr><td>Management function</td><td><asp:DropDownList id="managementFunctionList" runat="server" /></td></tr>
</table>
<asp:Button id="buttonSearch" runat="server" Text="Show" />
<asp:CustomValidator id="customValidatorJobMatrixDropDownValues" runat="server" Display="Dynamic" />
<asp:CustomValidator id="CustomValidator" runat="server" Display="None" />
<uc:FilterControl id="controlFilter" runat="server" Visible="false" />
</form>
</body>
</html>
