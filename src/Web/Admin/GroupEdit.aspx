<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.GroupEdit" %>
<html>
<head>
<title>角色</title>
<link rel="stylesheet" href="../css/common.css" />
<script type="text/javascript">
// 新增角色时先查同一子系统中有无同名角色
function check() {
    if (document.getElementById('strActID').value != 'add') return true;
    var r = Web.Admin.GroupEdit.GetIsSameRoleName(document.getElementById('drpSubSys').value, document.getElementById('RoleName').value);
    if (!r.value) alert('该角色名称已存在！');
    return r.value;
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:HiddenField ID="strActID" runat="server" /><asp:HiddenField ID="RoleID" runat="server" /><asp:HiddenField ID="hid_SubSysID" runat="server" />
<table>
<tr><td>子系统</td><td><asp:DropDownList ID="drpSubSys" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSubSys_SelectedIndexChanged" /></td></tr>
<tr><td>角色名称</td><td><asp:TextBox ID="RoleName" runat="server" CssClass="htc_txt" /></td></tr>
<tr><td>权限</td><td><asp:CheckBoxList ID="chkRights" runat="server" RepeatDirection="Horizontal" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" CssClass="htc_btn" OnClientClick="return check();" OnClick="btnSave_Click" />
    <asp:Button ID="btnDel" runat="server" Text="删除" CssClass="htc_btn" OnClick="btnDel_Click" />
    <asp:Button ID="systemKey_cancel" runat="server" Text="取消" CssClass="htc_btn" OnClick="btnCancel_Click" />
    <asp:Label ID="labMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<asp:ValidationSummary ID="ValIDationSummary1" runat="server" />
</form>
</body>
</html>
