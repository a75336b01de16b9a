<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobRespDelete" %>
<%@ Register TagPrefix="uc" TagName="JobResponsibilityDelete" Src="~/Controls/JobResponsibilityDelete.ascx" %>
<html>
<head><title>Delete responsibility</title></head>
<body>
<form runat="server">
<uc:JobResponsibilityDelete id="JobResponsibilityDelete1" runat="server" />
</form>
</body>
</html>
