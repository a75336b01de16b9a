<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.Clinic_Item" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<%@ Register Assembly="YYControls" Namespace="YYControls" TagPrefix="yyc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<html>
<head id="Head1" runat="server">
<title>临床诊疗项目维护</title>
<link rel="stylesheet" href="../css/common.css" />
<script type="text/javascript" src="../js/common.js"></script>
<script type="text/javascript">
// 删除前查看项目是否已有对应的价表记录
function checkDel(a) {
    var c = a.closest('tr').cells;
    var r = Web.Admin.Clinic_Item.isExistItemNum(c[0].innerText.trim(), c[2].innerText.trim(), c[4].innerText.trim(), c[5].innerText.trim());
    return confirm(r.value ? '该项目已有对应的价表记录，一并删除吗？' : '确定删除该项目吗？');
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<uc1:TitleTool ID="TitleTool1" runat="server" />
<table>
<tr><td>分类</td><td><asp:DropDownList ID="ddl_Type_S" runat="server" />
    <ajax:ListSearchExtender ID="ddl_Unit_ListSearchExtender" runat="server" TargetControlID="ddl_Type_S" /></td>
    <td>代码</td><td><asp:TextBox ID="txt_Code_S" runat="server" CssClass="htc_txt" /></td>
    <td>名称</td><td><asp:TextBox ID="txt_Name_S" runat="server" CssClass="htc_txt" />
    <ajax:AutoCompleteExtender ID="acName" runat="server" TargetControlID="txt_Name_S" />
    <asp:RadioButton ID="rad_Indistinct" runat="server" GroupName="match" Text="模糊" Checked="true" />
    <asp:RadioButton ID="rad_Exact" runat="server" GroupName="match" Text="精确" /></td>
    <td><asp:LinkButton ID="btn_refresh" runat="server" Text="查询" CssClass="htc_btn" OnClick="btn_refresh_Click" />
    <asp:LinkButton ID="lbtn_Add" runat="server" Text="新增" CssClass="htc_btn" OnClick="lbtn_Add_Click" /></td></tr>
<tr><td>分类</td><td><asp:DropDownList ID="ddl_Type" runat="server" />
    <ajax:ListSearchExtender ID="ListSearchExtender1" runat="server" TargetControlID="ddl_Type" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddl_Type" ValidationGroup="save" ErrorMessage="*" />
    <asp:Label ID="lab_OldValue" runat="server" Style="display:none" /></td>
    <td>代码</td><td><asp:TextBox ID="txt_Code" runat="server" CssClass="htc_txt" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txt_Code" ValidationGroup="save" ErrorMessage="*" />
    <asp:Label ID="lab_Code" runat="server" Style="display:none" /></td>
    <td>名称</td><td><input type="text" id="txt_Name" runat="server" class="htc_txt" onblur="getCode('txt_Name','pym','wbm')" />
    <input type="hidden" id="txt_Name_New" runat="server" /><input type="hidden" id="pym" runat="server" /><input type="hidden" id="wbm" runat="server" />
    <input type="hidden" id="hidIsModify" runat="server" value="0" /></td></tr>
<tr><td>规格</td><td><asp:TextBox ID="txt_Specification" runat="server" CssClass="htc_txt" />
    <asp:TextBox ID="txt_Specification_Hid" runat="server" Style="display:none" /></td>
    <td>单位</td><td><asp:TextBox ID="txt_Unit" runat="server" CssClass="htc_txt" />
    <asp:TextBox ID="txt_Unit_Hid" runat="server" Style="display:none" /><asp:TextBox ID="txt_000" runat="server" Style="display:none" /></td>
    <td></td><td><asp:LinkButton ID="btn_Save" runat="server" Text="保存" CssClass="htc_btn" ValidationGroup="save" OnClick="btn_Save_Click" />
    <asp:Label ID="lb_mx" runat="server" ForeColor="Red" /></td></tr>
</table>
<yyc:SmartGridView ID="sgv1" runat="server" DataSourceID="objSrcGridView" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
    AllowSorting="true" CssClass="gridViewstyle" HeaderStyle-CssClass="HeaderRow" OnRowCommand="sgv1_RowCommand"
    OnSorting="sgv1_Sorting" OnSorted="sgv_Sorted" OnPageIndexChanging="sgv1_PageIndexChanging">
    <Columns>
        <asp:BoundField DataField="ClinicClass" HeaderText="分类" SortExpression="ClinicClass" />
        <asp:BoundField DataField="ClassName" HeaderText="分类名称" />
        <asp:BoundField DataField="ClinicCode" HeaderText="代码" SortExpression="ClinicCode" />
        <asp:TemplateField HeaderText="名称" SortExpression="ClinicName"><ItemTemplate><asp:Label ID="hid_Name" runat="server" Text='<%# Eval("ClinicName") %>' /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="Specification" HeaderText="规格" />
        <asp:BoundField DataField="Unit" HeaderText="单位" />
        <asp:TemplateField><ItemTemplate>
            <asp:LinkButton ID="btnUpdate" runat="server" Text="修改" CommandName="modify" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="btnUpdate_Command" />
            <asp:LinkButton ID="btnCopy" runat="server" Text="复制" CommandName="copy" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="btnUpdate_Command" />
            <asp:LinkButton ID="btnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="btnDel_Command" OnClientClick="return checkDel(this);" />
            <a target="_blank" href='<%# "Clinic_Item_ChildPage.aspx?ClinicClass=" + Server.UrlEncode(Eval("ClinicClass").ToString()) + "&ClinicCode=" + Server.UrlEncode(Eval("ClinicCode").ToString()) + "&Specification=" + Server.UrlEncode(Eval("Specification").ToString()) + "&Unit=" + Server.UrlEncode(Eval("Unit").ToString()) %>'>别名</a>
        </ItemTemplate></asp:TemplateField>
    </Columns>
</yyc:SmartGridView>
<asp:ObjectDataSource ID="objSrcGridView" runat="server" TypeName="BLL.DBSelect" SelectMethod="GetOnePageData" />
</form>
</body>
</html>
