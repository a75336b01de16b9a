<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.CompanyRegistration.PaymentManagement" %>
<%@ Register TagPrefix="uc" TagName="PaymentManagement" Src="~/Controls/PaymentManagement.ascx" %>
<html>
<head><title>Payments</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Payments</h3>
<form id="Form1" runat="server">
<uc:PaymentManagement id="moduleBrowseCompany" runat="server" />
<asp:Button id="btnDelete" runat="server" Text="Delete ticked" />
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
