<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.MappedJobTitles" %>
<%@ Register TagPrefix="uc" TagName="MappedJobTitles" Src="~/Controls/MappedJobTitles.ascx" %>
<html>
<head><title>Mapped job titles</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:MappedJobTitles id="mappedJobTitles1" runat="server" />
</form>
</body>
</html>
