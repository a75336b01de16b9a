<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobTitleDelete" %>
<%@ Register TagPrefix="uc" TagName="JobTitleDelete" Src="~/Controls/JobTitleDelete.ascx" %>
<html>
<head><title>Delete job title</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:JobTitleDelete id="JobTitleDelete1" runat="server" />
</form>
<form id="Form2" runat="server" visible="false"></form>
</body>
</html>
