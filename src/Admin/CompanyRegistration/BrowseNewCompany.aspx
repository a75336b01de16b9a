<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.CompanyRegistration.BrowseNewCompany" %>
<%@ Register TagPrefix="uc" TagName="BrowseNewCompany" Src="~/Controls/BrowseNewCompany.ascx" %>
<html>
<head><title>New companies</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:BrowseNewCompany id="moduleBrowseCompany" runat="server" />
<asp:Button id="btnDelete" runat="server" Text="Submit Deletions" />
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
