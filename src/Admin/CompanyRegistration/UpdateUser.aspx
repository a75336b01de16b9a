<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.CompanyRegistration.UpdateUser" %>
<%@ Register TagPrefix="uc" TagName="UserAccount" Src="~/Controls/UserAccount.ascx" %>
<html>
<head><title>Edit a company user</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Edit a company user</h3>
<form runat="server" action="UpdateUser.aspx">
<uc:UserAccount id="UserAccount1" runat="server" EditMode="true" />
</form>
</body>
</html>
