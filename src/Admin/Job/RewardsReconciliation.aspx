<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.RewardsReconciliation" %>
<html>
<head><title>Rewards reconciliation</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<h3>Rewards reconciliation</h3>
<p id="msg" runat="server">Rewards not yet issued; choose a balance to issue it.</p>
<asp:DataGrid id="dgdCandidates" runat="server" AutoGenerateColumns="false" CellPadding="3">
<Columns>
<asp:TemplateColumn HeaderText="Candidate"><ItemTemplate><asp:LinkButton runat="server" OnClick="ShowCandidate" CommandArgument='<%# Eval("Sid") %>' Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn HeaderText="E-mail" DataField="Email" />
<asp:TemplateColumn HeaderText="Balance"><ItemTemplate><asp:LinkButton runat="server" OnClick="ShowRewardBalance" CommandArgument='<%# Eval("Sid") %>' Text='<%# Eval("Balance") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
