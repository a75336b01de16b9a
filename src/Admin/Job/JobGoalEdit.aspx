<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobGoalEdit" %>
<%@ Register TagPrefix="uc" TagName="JobGoalEdit" Src="~/Controls/JobGoalEdit.ascx" %>
<html>
<head><title>Goal</title></head>
<body>
<form runat="server">
<uc:JobGoalEdit id="JobGoalEdit1" runat="server" />
</form>
</body>
</html>
