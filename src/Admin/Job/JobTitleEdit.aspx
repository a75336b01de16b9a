<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobTitleEdit" %>
<%@ Register TagPrefix="uc" TagName="JobTitleEdit" Src="~/Controls/JobTitleEdit.ascx" %>
<html>
<head><title>Job title</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form2" runat="server">
<uc:JobTitleEdit id="JobTitleEdit1" runat="server" />
</form>
</body>
</html>
