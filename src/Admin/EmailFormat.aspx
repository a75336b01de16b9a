<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.EmailFormat" %>
<html>
<head><title>Contact list format</title></head>
<body>
<h3>Contact list format</h3>
<p>An Excel workbook whose first sheet, named Sheet1, holds a heading row and then one contact a row:</p>
<table border="1">
<tr><th>Name</th><th>E-mail</th><th>Phone</th></tr>
<tr><td>Ann Lee</td><td>ann@example.com</td><td>555 0100</td></tr>
</table>
<p>Rows without an e-mail address are skipped. <a href="MassMail.aspx">Back to mass mail</a></p>
</body>
</html>
