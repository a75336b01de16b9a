<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.CompanyRegistration.UpdateRegistration" %>
<%@ Register TagPrefix="uc" TagName="CompanyAccount" Src="~/Controls/CompanyAccount.ascx" %>
<html>
<head><title>Edit a company</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Edit a company</h3>
<form runat="server" action="UpdateRegistration.aspx" enctype="multipart/form-data">
<uc:CompanyAccount id="CompanyAccount1" runat="server" EditMode="true" IsUpdate="true" />
</form>
</body>
</html>
