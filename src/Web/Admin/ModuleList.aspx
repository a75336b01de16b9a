<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.ModuleList" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<%@ Register Assembly="YYControls" Namespace="YYControls" TagPrefix="yyc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<html>
<head>
<title>模块</title>
<link rel="stylesheet" href="../css/common.css" />
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<uc1:TitleTool ID="TitleTool1" runat="server" />
<asp:LinkButton ID="btnAdd" runat="server" Text="新增" CssClass="htc_btn" OnClick="btnAdd_Click" />
<asp:LinkButton ID="btnModify" runat="server" Text="修改" CssClass="htc_btn" OnClick="btnModify_Click" />
<asp:LinkButton ID="btnDel" runat="server" Text="删除" CssClass="htc_btn" OnClick="btnDel_Click" />
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="刷新" OnClick="ImageButton1_Click" />
<asp:Button ID="btnExcel" runat="server" Text="导出Excel" CommandName="ExportExcel" OnCommand="btn_Command" />
<asp:Button ID="btnWord" runat="server" Text="导出Word" CommandName="ExportWord" OnCommand="btn_Command" />
<asp:Label ID="Label1" runat="server" />
<div id="result" runat="server">
<yyc:SmartGridView ID="sgvGrid" runat="server" DataKeyNames="ModuleId" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
    AllowSorting="true" CssClass="gridViewstyle" HeaderStyle-CssClass="HeaderRow" OnRowCommand="sgv_RowCommand"
    OnSorting="sgvGrid_Sorting" OnPageIndexChanging="sgvGrid_PageIndexChanging">
    <Columns>
        <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chk" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="ModuleId" HeaderText="模块ID" SortExpression="ModuleId" />
        <asp:BoundField DataField="ModuleName" HeaderText="模块名称" SortExpression="ModuleName" />
        <asp:BoundField DataField="ModulePath" HeaderText="路径" />
        <asp:BoundField DataField="ModuleFileName" HeaderText="文件名" />
        <asp:BoundField DataField="SubSysId" HeaderText="子系统" SortExpression="SubSysId" />
        <asp:BoundField DataField="UseableFlag" HeaderText="可用" />
        <asp:TemplateField><ItemTemplate>
            <asp:ImageButton ID="imgEdit" runat="server" AlternateText="修改" CommandArgument='<%# Eval("ModuleId") %>' OnCommand="ImageButton1_Command" />
            <asp:ImageButton ID="imgDel" runat="server" AlternateText="删除" CommandArgument='<%# Eval("ModuleId") %>' OnCommand="ImageButton2_Command" OnClientClick="return confirm('确定删除吗？');" />
        </ItemTemplate></asp:TemplateField>
    </Columns>
</yyc:SmartGridView>
</div>
<asp:LinkButton ID="TM" runat="server" Style="display:none" />
<ajax:ConfirmButtonExtender ID="TM_ConfirmButtonExtender" runat="server" TargetControlID="TM" ConfirmText="确定吗？" />
<ajax:ModalPopupExtender ID="TM_ModalPopupExtender" runat="server" TargetControlID="TM" PopupControlID="Panel1" />
<asp:Panel ID="Panel1" runat="server" Style="position:absolute;top:60px;left:60px;background:#fff;border:1px solid #ACC2E2">
    <asp:Label ID="lblTitle" runat="server" Text="模块" />
    <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="关闭" OnClientClick="document.getElementById('Panel1').style.display='none'; return false;" />
    <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="关闭并刷新" OnClick="ImageButton1_Click" />
    <br /><iframe id="myiframe" width="500" height="360" frameborder="0"></iframe>
</asp:Panel>
</form>
</body>
</html>
