<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Character.CharacterEdit" %>
<%@ Register TagPrefix="uc" TagName="CharacterEdit" Src="~/Controls/CharacterEdit.ascx" %>
<html>
<head><title>Character</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:CharacterEdit id="CharacterEdit1" runat="server" />
</form>
</body>
</html>
