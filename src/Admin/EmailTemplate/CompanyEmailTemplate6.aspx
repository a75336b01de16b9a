<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.EmailTemplate.CompanyEmailTemplate6" %>
<html>
<body>
<p>Dear Employer,</p>
<p>An automatic system to find the right candidate.</p>
<p>See how it works: <a href="${Url}">${Url}</a></p>
<p>Your company page: <a href="${Link}">${Link}</a></p>
<p>Post your first job <a href="${href}">here</a>.</p>
</body>
</html>
