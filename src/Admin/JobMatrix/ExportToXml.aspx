<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.JobMatrix.ExportToXml" %>
<%@ Register TagPrefix="uc" TagName="ExportToXml" Src="~/Controls/ExportToXml.ascx" %>
<html>
<head><title>Export</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="form1" runat="server">
<h3>Export</h3>
<uc:ExportToXml id="ExportToXml1" runat="server" />
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
