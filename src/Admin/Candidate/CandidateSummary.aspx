<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Candidate.CandidateSummary" %>
<%@ Register TagPrefix="uc" TagName="ResumeSummary" Src="~/Controls/ResumeSummary.ascx" %>
<%@ Register TagPrefix="uc" TagName="CandidateAppliedJobHistory" Src="~/Controls/CandidateAppliedJobHistory.ascx" %>
<html>
<head><title>Candidate summary</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<h3>Candidate summary</h3>
<table>
<tr><td>Name</td><td><asp:Label id="candidateName" runat="server" /></td></tr>
<tr><td>E-mail</td><td><asp:Label id="candidateEmail" runat="server" /></td></tr>
<tr><td>Password</td><td><asp:Label id="candidatePassword" runat="server" /></td></tr>
<tr><td>Registered</td><td><asp:Label id="candidateRegistrationDate" runat="server" /></td></tr>
<tr><td>Reward balance</td><td><span id="currentRewardBalance" runat="server"></span> <asp:HyperLink id="lnkDetail" runat="server" /></td></tr>
<tr><td>Status</td><td><asp:DropDownList id="ddlSubmitStatus" runat="server"><asp:ListItem Value="0" Text="Open" /><asp:ListItem Value="1" Text="Pending" /></asp:DropDownList>
<asp:Button id="btnSubmit" runat="server" Text="Change status" /></td></tr>
<tr><td>Résumé</td><td><asp:LinkButton id="viewSciRecResume" runat="server" Text="View" /></td></tr>
<tr><td>Uploaded résumé</td><td><asp:LinkButton id="viewUploadedResume" runat="server" /></td></tr>
<tr><td>Applied jobs</td><td><asp:LinkButton id="viewApplicationHistory" runat="server" Text="View" /></td></tr>
</table>
<asp:Panel id="pnlError" runat="server" Visible="false"><asp:Label id="lblErrorMsg" runat="server" ForeColor="Red" /></asp:Panel>
<asp:Panel id="pnlSciRecResume" runat="server" Visible="false"><uc:ResumeSummary id="ResumeSummary1" runat="server" /></asp:Panel>
<asp:Panel id="pnlUploadedResume" runat="server" Visible="false"><iframe id="frame1" runat="server" width="100%" height="600"></iframe></asp:Panel>
<asp:Panel id="pnlJobApplicationHistory" runat="server" Visible="false"><uc:CandidateAppliedJobHistory id="jobHistory1" runat="server" /></asp:Panel>
</form>
</body>
</html>
