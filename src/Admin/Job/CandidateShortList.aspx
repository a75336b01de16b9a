<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.CandidateShortList" %>
<%@ Register TagPrefix="uc" TagName="CandidateShortList" Src="~/Controls/CandidateShortList.ascx" %>
<html>
<head><title>Short list</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:CandidateShortList id="CandidateShortList1" runat="server" />
</form>
</body>
</html>
