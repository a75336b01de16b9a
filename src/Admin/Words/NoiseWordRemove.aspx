<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Words.NoiseWordRemove" %>
<html>
<head><title>Remove noise word</title></head>
<body>
<form id="Form1" runat="server">
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Remove noise word</h3>
<p>Remove the word "<asp:Label id="lblName" runat="server" />"?</p>
<asp:Button id="btnSubmit" runat="server" Text="Remove" /> <asp:Button id="btnCancel" runat="server" Text="Cancel" />
<uc:Footer id="Footer1" runat="server" />
</form>
</body>
</html>
