<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.RewardBalance" %>
<%@ Register TagPrefix="uc" TagName="RewardBalance" Src="~/Controls/RewardBalance.ascx" %>
<html>
<head><title>Reward balance</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<h3>Reward balance</h3>
<table>
<tr><td>Candidate</td><td><asp:Label id="lblCandidateID" runat="server" /> <asp:Label id="lblCandidateName" runat="server" /></td></tr>
<tr><td>E-mail</td><td><asp:Label id="lblEmail" runat="server" /></td></tr>
<tr><td>Balance</td><td><asp:Label id="lblBalance" runat="server" /></td></tr>
</table>
<uc:RewardBalance id="RewardBalance1" runat="server" />
<div id="reconcile" runat="server"><input type="submit" id="btnIssueRewards" runat="server" value="Issue rewards" /></div>
</form>
</body>
</html>
