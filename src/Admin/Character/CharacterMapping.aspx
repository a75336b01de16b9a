<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Character.CharacterMapping" %>
<%@ Register TagPrefix="uc" TagName="CharacterMapping" Src="~/Controls/CharacterMapping.ascx" %>
<html>
<head><title>Character mapping</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<h3>Free-form characters</h3>
<uc:CharacterMapping id="CharacterMapping1" runat="server" />
</form>
</body>
</html>
