<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.JobMatrix.CopyMatrix" %>
<%@ Register TagPrefix="uc" TagName="CopyMatrix" Src="~/Controls/CopyMatrix.ascx" %>
<html>
<head><title>Copy entries</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="form1" runat="server">
<h3>Copy entries</h3>
<uc:CopyMatrix id="CopyMatrix1" runat="server" />
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
