<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobTitle" %>
<%@ Register TagPrefix="uc" TagName="JobSpecialtySelect" Src="~/Controls/JobSpecialtySelect.ascx" %>
<html>
<head><title>Job titles</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<h3><asp:Label id="Specialty" runat="server" Text="Job titles" /></h3>
<uc:JobSpecialtySelect id="JobSpecialtySelect1" runat="server" />
</form>
</body>
</html>
