<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobResponsibilityEdit" %>
<%@ Register TagPrefix="uc" TagName="JobResponsibilityEdit" Src="~/Controls/JobResponsibilityEdit.ascx" %>
<html>
<head><title>Responsibility</title></head>
<body>
<form runat="server">
<uc:JobResponsibilityEdit id="JobResponsibilityEdit1" runat="server" />
</form>
</body>
</html>
