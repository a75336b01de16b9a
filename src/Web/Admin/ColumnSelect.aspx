<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.ColumnSelect" %>
<html>
<head><title>选择显示的列</title></head>
<body>
<form id="form1" runat="server">
<%= chkstr %>
<input type="submit" id="subtn" runat="server" value="保存" onserverclick="subtn_Click" />
</form>
</body>
</html>
