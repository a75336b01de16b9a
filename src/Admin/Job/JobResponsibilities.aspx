<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobResponsibilities" %>
<%@ Register TagPrefix="uc" TagName="JobResponsibilitiesDisplay" Src="~/Controls/JobResponsibilitiesDisplay.ascx" %>
<html>
<head><title>Responsibilities</title></head>
<body>
<form runat="server">
<uc:JobResponsibilitiesDisplay id="JobResponsibilitiesDisplay1" runat="server" />
</form>
</body>
</html>
