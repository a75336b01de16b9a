<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.EmailTemplate.CompanyEmailTemplate5" %>
<html>
<body>
<p>尊敬的雇主：</p>
<p>了解智能匹配：<a href="${Url}">${Url}</a></p>
<p>贵公司的页面：<a href="${Link}">${Link}</a></p>
<p><a href="${href}">发布职位</a></p>
</body>
</html>
