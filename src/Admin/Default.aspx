<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin._Default" %>
<html>
<head><title>Recruitment admin</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<p>Choose a task from the menu.</p>
</body>
</html>
