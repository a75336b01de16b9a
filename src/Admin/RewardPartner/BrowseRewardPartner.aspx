<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.RewardPartner.BrowseActorIdentification" %>
<%@ Register TagPrefix="uc" TagName="BrowseRewardPartner" Src="~/Controls/BrowseRewardPartner.ascx" %>
<html>
<head><title>Reward partners</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" method="post" runat="server">
<uc:BrowseRewardPartner id="moduleBrowseCompany" runat="server" />
<asp:Button id="btnDelete" runat="server" Text="Save deleted" />
<a href="RTPRegistration.aspx">New partner</a>
</form>
</body>
</html>
