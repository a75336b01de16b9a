<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.CompanyRegistration.Upload" %>
<html>
<head><title>Site logo</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Site logo</h3>
<form id="Form1" runat="server" enctype="multipart/form-data">
<p>Logo (GIF, JPEG, BMP or PNG): <input type="file" id="File1" runat="server" /> <asp:Button id="Button2" runat="server" Text="Upload" OnClick="btnUpload_Click" /></p>
<p><asp:CheckBox id="showLogo" runat="server" Text="Show the logo in a pop-up window" /> <asp:Button id="btnApply" runat="server" Text="Apply" OnClick="btnApply_Click" /></p>
<p><asp:Label id="lblInfo" runat="server" /></p>
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
