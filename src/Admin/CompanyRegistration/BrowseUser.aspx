<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.CompanyRegistration.BrowseUser" %>
<%@ Register TagPrefix="uc" TagName="BrowseUsers" Src="~/Controls/BrowseUsers.ascx" %>
<html>
<head><title>Company users</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Company users</h3>
<form runat="server" action="BrowseUser.aspx">
<uc:BrowseUsers id="BrowseUsers1" runat="server" />
</form>
</body>
</html>
