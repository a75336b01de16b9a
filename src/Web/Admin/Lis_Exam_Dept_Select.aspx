<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.Lis_Exam_Dept_Select" %>
<html>
<head><title>检验科室选择</title></head>
<body>
<form id="form1" runat="server">检验科室选择</form>
</body>
</html>
