<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobApplicants" %>
<%@ Register TagPrefix="uc" TagName="JobApplicants" Src="~/Controls/JobApplicants.ascx" %>
<html>
<head><title>Applicants</title></head>
<body>
<form runat="server">
<uc:JobApplicants id="JobApplicants1" runat="server" />
</form>
</body>
</html>
