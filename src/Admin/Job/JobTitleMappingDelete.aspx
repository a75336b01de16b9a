<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobTitleMappingDelete" %>
<%@ Register TagPrefix="uc" TagName="JobTitleMappingDelete" Src="~/Controls/JobTitleMappingDelete.ascx" %>
<html>
<head><title>Delete free-form job title</title></head>
<body>
<form runat="server">
<uc:JobTitleMappingDelete id="JobTitleMappingDelete1" runat="server" />
</form>
</body>
</html>
