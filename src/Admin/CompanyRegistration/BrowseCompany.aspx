<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.CompanyRegistration.BrowseActorIdentification" %>
<%@ Register TagPrefix="uc" TagName="BrowseCompany" Src="~/Controls/BrowseCompany.ascx" %>
<html>
<head><title>Browse companies</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server" action="BrowseCompany.aspx">
<uc:BrowseCompany id="moduleBrowseCompany" runat="server" />
<asp:Button id="btnDelete" runat="server" Text="Save deletions" />
</form>
</body>
</html>
