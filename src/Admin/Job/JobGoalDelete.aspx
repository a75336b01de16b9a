<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobGoalDelete" %>
<%@ Register TagPrefix="uc" TagName="JobGoalDelete" Src="~/Controls/JobGoalDelete.ascx" %>
<html>
<head><title>Delete goal</title></head>
<body>
<form runat="server">
<uc:JobGoalDelete id="JobGoalDelete1" runat="server" />
</form>
</body>
</html>
