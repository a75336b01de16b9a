<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.CommonLeft" %>
<%@ Register Assembly="YYControls" Namespace="YYControls" TagPrefix="yyc" %>
<html>
<head>
<title>字典表</title>
<script type="text/javascript">
function url() { parent.frames['frmRight'].location.href = 'CommonList.aspx?srcname=' + encodeURIComponent(document.getElementById('hid_TableName').value); }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="hid_TableName" runat="server" />
<yyc:SmartTreeView ID="GroupTree" runat="server" OnSelectedNodeChanged="GroupTree_SelectedNodeChanged" />
</form>
</body>
</html>
