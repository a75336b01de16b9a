<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.EmailTemplate.CandidateEmailTemplate3" %>
<html>
<body>
<p>Dear Candidate,</p>
<p>Improve your prospect of gaining interviews: <a href="${Url}">${Url}</a></p>
<p>中文版：<a href="${Link}">${Link}</a></p>
</body>
</html>
