<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.EditRewards" %>
<%@ Register TagPrefix="uc" TagName="EditRewards" Src="~/Controls/EditRewards.ascx" %>
<html>
<head><title>Posting reward</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:EditRewards id="EditRewards1" runat="server" />
</form>
</body>
</html>
