<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobGoals" %>
<%@ Register TagPrefix="uc" TagName="JobGoalsDisplay" Src="~/Controls/JobGoalDisplay.ascx" %>
<html>
<head><title>Goals</title></head>
<body>
<form runat="server">
<asp:TextBox id="test" runat="server" Visible="false" /><asp:Button id="Submit" runat="server" Visible="false" /><asp:Label id="test2" runat="server" Visible="false" />
<uc:JobGoalsDisplay id="JobGoalsDisplay1" runat="server" />
</form>
</body>
</html>
