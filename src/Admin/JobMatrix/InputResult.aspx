<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.JobMatrix.InputResult" %>
<%@ Register TagPrefix="uc" TagName="InputResult" Src="~/Controls/InputResult.ascx" %>
<html>
<head><title>Copied entries</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="form1" runat="server">
<h3>Copied entries</h3>
<uc:InputResult id="InputResult1" runat="server" />
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
