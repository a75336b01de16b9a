<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.CompanyRegistration.ConfirmNewRegistration" %>
<%@ Register TagPrefix="uc" TagName="CompanyConfirmNewRegistration" Src="~/Controls/CompanyConfirmNewRegistration.ascx" %>
<html>
<head><title>Confirm registration</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Confirm registration</h3>
<form runat="server" action="ConfirmNewRegistration.aspx">
<uc:CompanyConfirmNewRegistration id="CompanyConfirmNewRegistration1" runat="server" />
</form>
</body>
</html>
