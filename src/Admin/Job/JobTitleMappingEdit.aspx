<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobTitleMappingEdit" %>
<%@ Register TagPrefix="uc" TagName="JobTitleMappingEdit" Src="~/Controls/JobTitleMappingEdit.ascx" %>
<html>
<head><title>Map free-form job title</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:JobTitleMappingEdit id="JobTitleMappingEdit1" runat="server" />
</form>
</body>
</html>
