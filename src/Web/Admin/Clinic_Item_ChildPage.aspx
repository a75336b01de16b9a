<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.Clinic_Item_ChildPage" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<html>
<head>
<title>项目名称</title>
<link rel="stylesheet" href="../css/common.css" />
<script type="text/javascript" src="../js/common.js"></script>
<script type="text/javascript">
var editing = 0;
function $(id) { return document.getElementById(id); }
function modify(i) {
    var c = $('names').rows[i].cells;
    $('txt_Num').value = c[0].innerText; $('txt_Name').value = c[1].innerText; $('pym').value = c[2].innerText; $('wbm').value = c[3].innerText;
    editing = i;
}
function del(i) { $('names').rows[i].style.display = 'none'; }
// 新增或修改一行：序号、名称、拼音码、五笔码
function put() {
    var t = $('names'), r = editing ? t.rows[editing] : t.insertRow(-1), n = $('txt_Num').value;
    if ($('chb_auto').checked && !editing) n = t.rows.length - 1;
    if (!editing) for (var k = 0; k < 6; k++) r.insertCell(-1);
    r.cells[0].innerText = n; r.cells[1].innerText = $('txt_Name').value; r.cells[2].innerText = $('pym').value; r.cells[3].innerText = $('wbm').value;
    editing = 0;
}
function collect() {
    var a = [], t = $('names');
    for (var i = 1; i < t.rows.length; i++) {
        var c = t.rows[i].cells;
        if (t.rows[i].style.display != 'none') a.push([c[0].innerText, c[1].innerText, c[2].innerText, c[3].innerText].join(','));
    }
    $('hidRecordsValues').value = a.join(';');
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<input type="hidden" id="hidRecordsValues" runat="server" />
<table id="names" class="gridViewstyle" border="1">
<tr class="HeaderRow"><th>序号</th><th>名称</th><th>拼音码</th><th>五笔码</th><th></th><th></th></tr>
<%= strTableRows %>
</table>
<table>
<tr><td>序号</td><td><asp:TextBox ID="txt_Num" runat="server" CssClass="htc_txt" Width="40" />
    <ajax:FilteredTextBoxExtender ID="txt_DoctorLimit_FilteredTextBoxExtender" runat="server" TargetControlID="txt_Num" ValidChars="0123456789" />
    <input type="checkbox" id="chb_auto" runat="server" checked="checked" />自动编号</td></tr>
<tr><td>名称</td><td><input type="text" id="txt_Name" runat="server" class="htc_txt" onblur="getCode('txt_Name','pym','wbm')" /></td></tr>
<tr><td>拼音码</td><td><input type="text" id="pym" runat="server" class="htc_txt" /> 五笔码 <input type="text" id="wbm" runat="server" class="htc_txt" /></td></tr>
<tr><td></td><td><input type="button" value="确定" class="htc_btn" onclick="put()" />
    <asp:Button ID="btn_Save" runat="server" Text="保存" CssClass="htc_btn" OnClientClick="collect()" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
