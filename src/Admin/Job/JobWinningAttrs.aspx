<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobWinningAttrs" %>
<%@ Register TagPrefix="uc" TagName="JobWinningAttrsDisplay" Src="~/Controls/JobWinningAttrDisplay.ascx" %>
<html>
<head><title>Winning attributes</title></head>
<body>
<form runat="server">
<uc:JobWinningAttrsDisplay id="JobWinningAttrsDisplay1" runat="server" />
</form>
</body>
</html>
