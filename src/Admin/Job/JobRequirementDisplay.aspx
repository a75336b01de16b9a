<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobRequirementDisplay" %>
<%@ Register TagPrefix="uc" TagName="JobRequirementDisplay" Src="~/Controls/JobRequirementDisplay.ascx" %>
<html>
<head><title>Requirements</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:JobRequirementDisplay id="JobRequirementDisplay1" runat="server" />
</form>
</body>
</html>
