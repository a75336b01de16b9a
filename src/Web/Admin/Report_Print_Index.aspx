<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.Report_Print_Index" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<html>
<head>
<title>报表打印数据源</title>
<link rel="stylesheet" href="../css/common.css" />
<script type="text/javascript">
function rebuild() {
    var r = Web.Admin.Report_Print_Index.ReBuildSource();
    document.getElementById('result').innerText = r.value == '1' ? '生成成功！' : r.value;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<uc1:TitleTool ID="TitleTool1" runat="server" />
<asp:HiddenField ID="strActID" runat="server" />
<input type="button" value="重新生成报表打印数据源" class="htc_btn" onclick="rebuild()" />
<div id="result" runat="server"></div>
</form>
</body>
</html>
