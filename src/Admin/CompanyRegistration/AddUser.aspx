<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.CompanyRegistration.AddUser" %>
<%@ Register TagPrefix="uc" TagName="UserAccount" Src="~/Controls/UserAccount.ascx" %>
<html>
<head><title>Add a company user</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Add a company user</h3>
<form runat="server" action="AddUser.aspx">
<uc:UserAccount id="UserAccount1" runat="server" />
</form>
</body>
</html>
