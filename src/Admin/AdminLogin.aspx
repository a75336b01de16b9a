<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.AdminLogin" %>
<html>
<head><title>Admin sign-in</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="login" runat="server">
  <tr>
    <td>E-mail</td>
    <td><asp:TextBox id="txtEmail" runat="server" />
      <asp:RequiredFieldValidator id="requiredEmailValidator" runat="server" ControlToValidate="txtEmail" Display="Dynamic" ErrorMessage="Enter your e-mail address." />
      <asp:RegularExpressionValidator id="regularExpressionEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid e-mail address." /></td>
  </tr>
  <tr>
    <td>Password</td>
    <td><asp:TextBox id="txtPassword" runat="server" TextMode="Password" />
      <asp:RequiredFieldValidator id="requiredPasswordValidator" runat="server" ControlToValidate="txtPassword" Display="Dynamic" ErrorMessage="Enter your password." /></td>
  </tr>
  <tr>
    <td></td>
    <td><asp:Button id="btnEmployerLogin" runat="server" Text="Sign in" /></td>
  </tr>
  <tr>
    <td></td>
    <td><asp:CustomValidator id="customLoginValidator" runat="server" Display="Dynamic" ErrorMessage="The e-mail address or password is not right." /></td>
  </tr>
</table>
</form>
</body>
</html>
