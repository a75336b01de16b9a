<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobFreeFormSummary" %>
<%@ Register TagPrefix="uc" TagName="JobFreeFormSummary" Src="~/Controls/JobFreeFormSummary.ascx" %>
<html>
<head><title>Free-form summary</title></head>
<body>
<uc:JobFreeFormSummary id="JobFreeFormSummary1" runat="server" />
</body>
</html>
