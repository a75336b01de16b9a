<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobWinningAttrDelete" %>
<%@ Register TagPrefix="uc" TagName="JobWinningAttrDelete" Src="~/Controls/JobWinningAttrDelete.ascx" %>
<html>
<head><title>Delete winning attribute</title></head>
<body>
<form runat="server">
<uc:JobWinningAttrDelete id="JobWinningAttrDelete1" runat="server" />
</form>
</body>
</html>
