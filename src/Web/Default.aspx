<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web._Default" %>
<html>
<head><title>登录</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>账号</td><td><asp:TextBox ID="txtAccount" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /> <asp:Label ID="labMessage" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
