<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.ModuleEdit" %>
<html>
<head id="Head1" runat="server">
<title>模块</title>
<link rel="stylesheet" href="../css/common.css" />
</head>
<body>
<form id="frm" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:HiddenField ID="strActID" runat="server" />
<table>
<tr><td>模块ID</td><td><asp:TextBox ID="txtModuleId" runat="server" CssClass="htc_txt" />
    <asp:RequiredFieldValidator ID="vfModuleID" runat="server" ControlToValidate="txtModuleId" ErrorMessage="请输入模块ID" Text="*" /></td></tr>
<tr><td>模块名称</td><td><asp:TextBox ID="txtModuleName" runat="server" CssClass="htc_txt" /></td></tr>
<tr><td>路径</td><td><asp:TextBox ID="txtModulePath" runat="server" CssClass="htc_txt" />
    <asp:RequiredFieldValidator ID="rfModulePath" runat="server" ControlToValidate="txtModulePath" ErrorMessage="请输入路径" Text="*" /></td></tr>
<tr><td>文件名</td><td><asp:TextBox ID="txtModuleFileName" runat="server" CssClass="htc_txt" />
    <asp:RequiredFieldValidator ID="rfModuleFileName" runat="server" ControlToValidate="txtModuleFileName" ErrorMessage="请输入文件名" Text="*" /></td></tr>
<tr><td>参数</td><td><asp:TextBox ID="txtModuleParameter" runat="server" CssClass="htc_txt" /></td></tr>
<tr><td>图标文件</td><td><asp:TextBox ID="txtModuleIconFileName" runat="server" CssClass="htc_txt" /></td></tr>
<tr><td>帮助信息</td><td><asp:TextBox ID="txtModuleHelpMsg" runat="server" CssClass="htc_txt" /></td></tr>
<tr><td>子系统</td><td><asp:TextBox ID="txtSubsysID" runat="server" CssClass="htc_txt" /></td></tr>
<tr><td>可用</td><td><asp:RadioButtonList ID="rdoUseableFlag" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="1" Selected="True">可用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="保存" CssClass="htc_btn" OnClick="btnSave_Click" />
    <asp:Button ID="btnDel" runat="server" Text="删除" CssClass="htc_btn" CausesValidation="false" OnClick="btnDel_Click" />
    <asp:Label ID="labMessage" runat="server" ForeColor="Red" /></td></tr>
</table>
<asp:ValidationSummary ID="ValIDationSummary1" runat="server" />
</form>
</body>
</html>
