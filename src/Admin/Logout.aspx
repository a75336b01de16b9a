<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Logout" %>
<html>
<head><title>Signed out</title></head>
<body>
<p>You are signed out.</p>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="~/AdminLogin.aspx" Text="Sign in again" />
</body>
</html>
