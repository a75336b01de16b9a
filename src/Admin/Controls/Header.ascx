<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.Header" %>
<h2>Recruitment admin</h2>
