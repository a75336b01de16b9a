<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.RewardPartner.RewardPartnerBrowse" %>
<%@ Register TagPrefix="uc" TagName="RewardPartnerInfo" Src="~/Controls/RewardPartnerInfo.ascx" %>
<html>
<head><title>Reward partner</title></head>
<body>
<uc:RewardPartnerInfo id="RewardPartnerInfo1" runat="server" />
<a href="BrowseRewardPartner.aspx">Reward partners</a>
</body>
</html>
