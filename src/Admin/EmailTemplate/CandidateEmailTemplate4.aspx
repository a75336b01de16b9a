<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.EmailTemplate.CandidateEmailTemplate4" %>
<html>
<body>
<p>您好：</p>
<p>提升您获得面试的机会：<a href="${Url}">${Url}</a></p>
<p>中文版：<a href="${Link}">${Link}</a></p>
</body>
</html>
