<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobSummary2" %>
<%@ Register TagPrefix="uc" TagName="JobSummary" Src="~/Controls/JobSummary.ascx" %>
<html>
<head><title>Posting summary</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:JobSummary id="JobSummary1" runat="server" />
</form>
</body>
</html>
