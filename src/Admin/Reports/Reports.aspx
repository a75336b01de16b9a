<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Reports.Reports" %>
<html>
<head><title>Reports</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Reports</h3>
<ul>
<li><asp:HyperLink id="rptCandidateReport" runat="server" Text="Candidate report" /></li>
<li><asp:HyperLink id="rptCompanyJobApplied" runat="server" Text="Jobs applied by company" /></li>
<li><asp:HyperLink id="rptMatrixComboNoData" runat="server" Text="Matrix combinations with no special data" /></li>
<li><asp:HyperLink id="rptMatrixComboNotValid" runat="server" Text="Matrix combinations with no valid data" /></li>
</ul>
</body>
</html>
