<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.ConfirmDelete_Left" %>
<html>
<head><title>已删除的记录</title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hid_Hospital" runat="server" />
<input type="hidden" id="hid_Dept" runat="server" />
<input type="hidden" id="h_HospitalName" runat="server" />
<input type="hidden" id="h_ConfrimDeleteDetail" runat="server" />
<input type="hidden" id="h_ConfrimDeleteDetail_view" runat="server" />
<div id="tree"></div>
</form>
<script type="text/javascript">
var html = '<b>' + document.getElementById('h_HospitalName').value + '</b>';
[['h_ConfrimDeleteDetail_view', 'ConfrimDeleteTree_view'], ['h_ConfrimDeleteDetail', 'ConfrimDeleteTree']].forEach(function (h) {
    var v = document.getElementById(h[0]).value;
    (v ? JSON.parse(v)[h[1]] : []).forEach(function (t) {
        html += '<br /><a href="ConfrimDel.aspx#div_' + t.TableName + '" target="frmRight">' + t.CName + '</a>';
    });
});
document.getElementById('tree').innerHTML = html;
</script>
</body>
</html>
