<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.CommonList" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<html>
<head id="Head1" runat="server">
<title>字典表</title>
<script type="text/javascript">
var srcname = decodeURIComponent((location.search.match(/srcname=([^&]*)/) || ['', ''])[1]);
function columns() { window.open('ColumnSelect.aspx?srcname=' + encodeURIComponent(srcname), 'ColumnSelect', 'width=640,height=240'); }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<uc1:TitleTool ID="TitleTool1" runat="server" />
<div id="result" runat="server"><a href="javascript:columns()">选择显示的列</a></div>
</form>
</body>
</html>
