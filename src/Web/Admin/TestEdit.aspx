<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.TestEdit" %>
<html>
<head><title>TestEdit</title></head>
<body>
<form runat="server"><asp:LinkButton ID="LinkButton1" runat="server" Text="LinkButton" /> <asp:Button ID="Button1" runat="server" Text="Button" /></form>
</body>
</html>
