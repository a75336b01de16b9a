<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobWinningAttrEdit" %>
<%@ Register TagPrefix="uc" TagName="JobWinningAttrsEdit" Src="~/Controls/JobWinningAttrsEdit.ascx" %>
<html>
<head><title>Winning attribute</title></head>
<body>
<form runat="server">
<uc:JobWinningAttrsEdit id="JobWinningAttrsEdit1" runat="server" />
</form>
</body>
</html>
