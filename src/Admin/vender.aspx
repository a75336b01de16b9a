<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.vender" %>
<html>
<head><title>Logo</title></head>
<body>
<form id="form1" runat="server">
<asp:Image id="logo" runat="server" OnLoad="LoadPicture" AlternateText="Logo" />
<asp:Label id="Label1" runat="server" />
</form>
</body>
</html>
