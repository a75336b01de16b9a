<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmailTemplate_CompanyEmailTemplate3" %>
<html>
<body>
<p>Dear Employer,</p>
<p>Explore the latest innovation in recruitment.</p>
<p>See how it works: <a href="${Url}">${Url}</a></p>
<p>Your company page: <a href="${Link}">${Link}</a></p>
<p>Post your first job <a href="${href}">here</a>.</p>
</body>
</html>
