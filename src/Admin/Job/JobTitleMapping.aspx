<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobTitleMapping" %>
<%@ Register TagPrefix="uc" TagName="JobTitleMapping" Src="~/Controls/JobTitleMapping.ascx" %>
<html>
<head><title>Job title mapping</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<h3>Free-form job titles</h3>
<uc:JobTitleMapping id="JobTitleMapping1" runat="server" />
</form>
</body>
</html>
