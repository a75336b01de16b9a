<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.Log4netTest" %>
<html>
<head><title>Log4Net</title></head>
<body>
<form id="Form1" runat="server"><asp:Label ID="lblMsg" runat="server" /></form>
</body>
</html>
