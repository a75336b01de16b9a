<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobTitleMappingAdd" %>
<%@ Register TagPrefix="uc" TagName="JobTitleMappingAdd" Src="~/Controls/JobTitleMappingAdd.ascx" %>
<html>
<head><title>Add free-form job title</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:JobTitleMappingAdd id="JobTitleMappingAdd1" runat="server" />
</form>
</body>
</html>
