<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmailTemplate_CandidateEmailTemplate2" %>
<html>
<body>
<p>Dear Candidate,</p>
<p>Maximize your shortlisting chance: <a href="${Url}">${Url}</a></p>
<p>中文版：<a href="${Link}">${Link}</a></p>
</body>
</html>
