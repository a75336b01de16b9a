<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.RewardPartner.Registration" %>
<%@ Register TagPrefix="uc" TagName="RewardPartner" Src="~/Controls/RewardPartner.ascx" %>
<html>
<head><title>Reward partner</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" method="post" runat="server">
<uc:RewardPartner id="RewardPartner1" runat="server" />
</form>
</body>
</html>
