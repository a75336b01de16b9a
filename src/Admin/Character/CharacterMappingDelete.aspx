<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Character.CharacterMappingDelete" %>
<%@ Register TagPrefix="uc" TagName="CharacterMappingDelete" Src="~/Controls/CharacterMappingDelete.ascx" %>
<html>
<head><title>Delete free-form character</title></head>
<body>
<form runat="server">
<uc:CharacterMappingDelete id="CharacterMappingDelete1" runat="server" />
</form>
</body>
</html>
