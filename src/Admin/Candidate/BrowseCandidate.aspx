<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Candidate.BrowseCandidate" %>
<%@ Register TagPrefix="uc" TagName="BrowseCandidate" Src="~/Controls/BrowseCandidate.ascx" %>
<html>
<head><title>Candidates</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<uc:BrowseCandidate id="moduleCandidate" runat="server" />
<p><asp:Button id="btnDelete" runat="server" Text="Submit Deletions" /> <asp:Button id="btnInactivate" runat="server" Text="Inactivate" Visible="false" /></p>
</form>
</body>
</html>
