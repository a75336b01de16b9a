<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Character.Character" %>
<%@ Register TagPrefix="uc" TagName="CharacterDisplay" Src="~/Controls/CharacterDisplay.ascx" %>
<html>
<head><title>Characters</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<h3>Characters</h3>
<uc:CharacterDisplay id="CharacterDisplay1" runat="server" />
</form>
</body>
</html>
