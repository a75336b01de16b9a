<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.CompanyRegistration.PaymentConfig" %>
<html>
<head><title>Posting prices</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Posting prices (USD)</h3>
<form id="form1" runat="server">
<table>
<tr><td>Flash logo</td><td><asp:TextBox id="txtFlash" runat="server" /></td></tr>
<tr><td>Star avatar</td><td><asp:TextBox id="txtStar" runat="server" /></td></tr>
<tr><td>Bold</td><td><asp:TextBox id="txtBold" runat="server" /></td></tr>
<tr><td>Colour</td><td><asp:TextBox id="txtColor" runat="server" /></td></tr>
<tr><td>Base price</td><td><asp:TextBox id="txtBase" runat="server" /></td></tr>
<tr><td>One posting with every option</td><td><asp:Label id="lblInfo" runat="server" /><asp:Label id="lblOnePostPrice" runat="server" /></td></tr>
</table>
<asp:Button id="btnApply" runat="server" Text="Apply" OnClick="btnApply_Click" /> <asp:Label id="lblResult" runat="server" />
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
