<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.CandidateLongList" %>
<%@ Register TagPrefix="uc" TagName="CandidateLongList" Src="~/Controls/CandidateLongList.ascx" %>
<html>
<head><title>Long list</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:CandidateLongList id="CandidateLongList1" runat="server" />
</form>
</body>
</html>
