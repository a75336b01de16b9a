<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.ConfrimDelete" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<html>
<head>
<title>确认删除</title>
<script type="text/javascript">
function checkall() {
    var c = document.getElementById('all').checked;
    document.querySelectorAll('input[type=checkbox]').forEach(function (x) { x.checked = c; });
}
function checkitem() {
    var t = event.target;
    t.closest('table').querySelectorAll('input[name=ck]').forEach(function (x) { x.checked = t.checked; });
}
// 选中的行：表名#主键值#0| ...
function send(method) {
    if (document.getElementById('hid_DelRight').value != '1') { alert('没有数据删除权限！'); return; }
    var v = '';
    document.querySelectorAll('input[name=ck]:checked').forEach(function (x) {
        var tr = x.closest('tr');
        v += tr.querySelector('#txttableName').value + '#' + tr.querySelector('#txtpriKeyID').value + '#0|';
    });
    if (v == '') { alert('请选择记录！'); return; }
    if (Admin.ConfrimDelete[method](v).value) location.reload(); else alert('操作失败！');
}
</script>
</head>
<body>
<form id="form1" runat="server">
<uc1:TitleTool ID="TitleTool1" runat="server" />
<input type="hidden" id="hid_DelRight" runat="server" />
<input type="hidden" id="hid_allFlag" runat="server" />
<span id="btnDel" runat="server" class="htc_btn" onclick="if (confirm('彻底删除选中的记录？')) send('DelTable')">彻底删除</span>
<span id="btnReco" runat="server" class="htc_btn" onclick="send('RecoTable')">恢复</span>
<%= Tab %>
</form>
</body>
</html>
