<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Words.NoiseWordEdit" %>
<html>
<head><title>Noise word</title></head>
<body>
<form id="Form1" runat="server">
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3><asp:Label id="lblMode" runat="server" /></h3>
<table>
<tr><td>Word</td><td><asp:TextBox id="txtName" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="Enter a word." /></td></tr>
<tr><td></td><td><asp:Button id="btnSubmit" runat="server" Text="Save" /> <asp:Button id="btnCancel" runat="server" Text="Cancel" CausesValidation="false" /></td></tr>
</table>
<asp:Label id="lblException" runat="server" ForeColor="Red" />
<uc:Footer id="Footer1" runat="server" />
</form>
</body>
</html>
