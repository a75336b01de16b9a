<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.EmailTemplate.CompanyEmailTemplate4" %>
<html>
<body>
<p>Dear Employer,</p>
<p>Your employer account is ready: <a href="${Url}">${Url}</a></p>
<p>See your company page: <a href="${Link}">${Link}</a></p>
<p>Sign in and post your first job: <a href="${href}">here</a>.</p>
</body>
</html>
