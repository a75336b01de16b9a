<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Character.CharacterMappingEdit" %>
<%@ Register TagPrefix="uc" TagName="CharacterMappingEdit" Src="~/Controls/CharacterMappingEdit.ascx" %>
<html>
<head><title>Map free-form character</title></head>
<body>
<form runat="server">
<uc:CharacterMappingEdit id="CharacterMappingEdit1" runat="server" />
<p><a href="CharacterMapping.aspx">Back to character mapping</a></p>
</form>
</body>
</html>
