<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Character.CharacterMappingAdd" %>
<%@ Register TagPrefix="uc" TagName="CharacterMappingAdd" Src="~/Controls/CharacterMappingAdd.ascx" %>
<html>
<head><title>Add free-form character</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:CharacterMappingAdd id="CharacterMappingAdd1" runat="server" />
</form>
</body>
</html>
