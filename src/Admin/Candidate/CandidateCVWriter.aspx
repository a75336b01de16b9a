<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Candidate.CandidateCVWriter" %>
<%@ Register TagPrefix="uc" TagName="BrowseCVWriter" Src="~/Controls/BrowseCVWriter.ascx" %>
<html>
<head><title>CV-writer candidates</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<uc:BrowseCVWriter id="moduleCandidate" runat="server" />
<p><asp:Button id="btnDelete" runat="server" Text="Submit Deletions" /> <asp:Button id="btnInactivate" runat="server" Text="Inactivate" Visible="false" /></p>
</form>
</body>
</html>
