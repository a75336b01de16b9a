<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.AdminIndex" %>
<html>
<head><title>Recruitment admin</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenuLite.xml" TransformFile="~/Controls/Navigator.xslt" />
<p>Choose a task from the menu.</p>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
