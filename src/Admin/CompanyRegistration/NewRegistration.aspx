<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.CompanyRegistration.NewRegistration" %>
<%@ Register TagPrefix="uc" TagName="CompanyAccount" Src="~/Controls/CompanyAccount.ascx" %>
<html>
<head><title>Register a company</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Register a company</h3>
<form runat="server" action="NewRegistration.aspx" enctype="multipart/form-data">
<uc:CompanyAccount id="CompanyAccount1" runat="server" />
</form>
</body>
</html>
