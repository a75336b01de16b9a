<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.EmailTemplate.CompanyEmailTemplate7" %>
<html>
<body>
<p>尊敬的雇主：</p>
<p>寻找合适候选人的智能匹配系统：<a href="${Url}">${Url}</a></p>
<p>贵公司的页面：<a href="${Link}">${Link}</a></p>
<p><a href="${href}">发布职位</a></p>
</body>
</html>
