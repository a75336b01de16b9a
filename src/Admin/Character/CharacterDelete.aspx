<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Character.CharacterDelete" %>
<%@ Register TagPrefix="uc" TagName="CharacterDelete" Src="~/Controls/CharacterDelete.ascx" %>
<html>
<head><title>Delete character</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:CharacterDelete id="CharacterDelete1" runat="server" />
</form>
</body>
</html>
