<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.RewardPartner.RTPLogoUpload" %>
<%@ Register TagPrefix="uc" TagName="RTPLogoUpload" Src="~/Controls/RTPLogoUpload.ascx" %>
<html>
<head><title>Reward partner images</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" method="post" action="RTPLogoUpload.aspx" enctype="multipart/form-data" runat="server">
<uc:RTPLogoUpload id="RTPLogoUpload1" runat="server" />
</form>
</body>
</html>
