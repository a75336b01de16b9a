<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmailTemplate_CandidateEmailTemplate1" %>
<html>
<body>
<p>Dear Candidate,</p>
<p>Write your CV with our CV writer: <a href="${Url}">${Url}</a></p>
<p>中文版：<a href="${Link}">${Link}</a></p>
</body>
</html>
