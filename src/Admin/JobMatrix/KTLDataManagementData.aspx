<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.KTLDataManagementData" %>
<html>
<head><title>Keyword data</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<h3><asp:Label id="lblTitle" runat="server" /></h3>
<table>
  <tr id="trError" runat="server" visible="false"><td>There is no keyword data for <asp:Label id="lblIndustryName" runat="server" />.</td></tr>
  <tr id="trDescription" runat="server" visible="false"><td>
    <span id="spAbbreviation" runat="server" visible="false"><h4>Abbreviations</h4><asp:GridView id="gvAbbreviation" runat="server" /></span>
    <span id="spKeep" runat="server" visible="false"><h4>Keep words</h4><asp:GridView id="gvKeep" runat="server" /></span>
    <span id="spSpecial" runat="server" visible="false"><h4>Special words</h4><asp:GridView id="gvSpecial" runat="server" /></span>
    <span id="spGeneral" runat="server" visible="false"><h4>Lines</h4><asp:GridView id="gvGeneral" runat="server" /></span>
  </td></tr>
</table>
</form>
</body>
</html>
