<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.ReleaseLock" %>
<html>
<head><title>Release lock</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<h3>Release the Excel-upload locks of a user</h3>
<asp:Label id="lblUserName" runat="server" Text="User (e-mail address)" /> <asp:TextBox id="txtUserName" runat="server" />
<asp:RequiredFieldValidator id="requiredFieldValidator1" runat="server" ControlToValidate="txtUserName" Display="Dynamic" ErrorMessage="Enter the user." />
<asp:Button id="btnRelease" runat="server" Text="Release" />
<p><asp:Label id="lblResult" runat="server" /></p>
</form>
</body>
</html>
