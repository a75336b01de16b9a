<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.CompanyRegistration.CreateCompanyUser" %>
<%@ Register TagPrefix="uc" TagName="CompanyUserAccount" Src="~/Controls/CompanyUserAccount.ascx" %>
<html>
<head><title>Company user</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Company user</h3>
<form runat="server" action="CreateCompanyUser.aspx">
<uc:CompanyUserAccount id="CompanyUserAccount1" runat="server" />
</form>
</body>
</html>
