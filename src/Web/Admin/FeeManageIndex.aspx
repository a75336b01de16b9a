<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.FeeManageIndex" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<%@ Register Assembly="YYControls" Namespace="YYControls" TagPrefix="yyc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<html>
<head id="Head1" runat="server">
<title>费别维护</title>
<link rel="stylesheet" href="../css/common.css" />
<script type="text/javascript" src="../js/common.js"></script>
<script type="text/javascript">
function v(id) { return document.getElementById(id).value; }
// 经AjaxPro保存：新增前用selectFee查重，成功后回发刷新列表
function save() {
    var page = Web.Admin.FeeManageIndex, fee = v('txt_Fee'), h = v('h_HospitalID'), r;
    if (fee == '') { alert('请输入费别'); return false; }
    if (v('h_save') == 'Update') r = page.UpdateFee(fee, v('txtNum'), v('pym'), v('wbm'), h, v('Txt_AreaPatTypeNo'));
    else if (!page.selectFee(fee, h).error) { alert('该费别已存在！'); return false; }
    else r = page.SaveFee(fee, v('txtNum'), v('pym'), v('wbm'), h, v('Txt_AreaPatTypeNo'));
    alert(r.value == '1' ? '保存成功！' : '保存失败！');
    return true;
}
function reset() {
    ['txt_Fee', 'txtNum', 'pym', 'wbm', 'Txt_AreaPatTypeNo'].forEach(function (id) { document.getElementById(id).value = ''; });
    document.getElementById('h_save').value = 'Add';
    return false;
}
function fag() { alert(v('h_fag') == '1' ? '删除成功！' : '删除失败！'); }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<uc1:TitleTool ID="TitleTool1" runat="server" />
<input type="hidden" id="h_fag" runat="server" /><input type="hidden" id="h_save" runat="server" /><input type="hidden" id="h_HospitalID" runat="server" />
<asp:UpdatePanel ID="up1" runat="server"><ContentTemplate>
<input type="hidden" id="hidValue" runat="server" />
<asp:Panel ID="PL" runat="server">
<table>
<tr><td>费别</td><td><asp:TextBox ID="txt_Fee" runat="server" CssClass="htc_txt" /></td>
    <td>序号</td><td><asp:TextBox ID="txtNum" runat="server" CssClass="htc_txt" />
    <ajax:FilteredTextBoxExtender ID="txt_DoctorLimit_FilteredTextBoxExtender" runat="server" TargetControlID="txtNum" ValidChars="0123456789" /></td>
    <td>地区病人类别</td><td><asp:TextBox ID="Txt_AreaPatTypeNo" runat="server" CssClass="htc_txt" />
    <ajax:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="Txt_AreaPatTypeNo" ValidChars="0123456789" /></td></tr>
<tr><td>拼音码</td><td><asp:TextBox ID="pym" runat="server" CssClass="htc_txt" />
    <ajax:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="pym" ValidChars="ABCDEFGHIJKLMNOPQRSTUVWXYZ" /></td>
    <td>五笔码</td><td><asp:TextBox ID="wbm" runat="server" CssClass="htc_txt" /></td>
    <td></td><td><asp:LinkButton ID="btn_Save" runat="server" Text="保存" CssClass="htc_btn" OnClientClick="return save();" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btnReset" runat="server" Text="重置" CssClass="htc_btn" OnClientClick="return reset();" /></td></tr>
</table>
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <yyc:SmartGridView ID="sgv1" runat="server" DataSourceID="objSrcGridView" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        AllowSorting="true" CssClass="gridViewstyle" HeaderStyle-CssClass="HeaderRow" OnRowCommand="sgv1_RowCommand"
        OnSorting="sgv1_Sorting" OnSorted="sgv_Sorted" OnPageIndexChanging="sgv1_PageIndexChanging">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="btnUpdate" runat="server" Text="修改" CommandName="modify" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="btnUpdate_Command" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="btnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="btnDel_Command" OnClientClick="return confirm('确定删除吗？');" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="VIPFlag_text" HeaderText="VIP患者" />
            <asp:BoundField DataField="FeeType" HeaderText="费别" SortExpression="FeeType" />
            <asp:BoundField DataField="No" HeaderText="序号" SortExpression="No" />
            <asp:BoundField DataField="PhoneticCode" HeaderText="拼音码" SortExpression="PhoneticCode" />
            <asp:BoundField DataField="WangCode" HeaderText="五笔码" SortExpression="WangCode" />
            <asp:BoundField DataField="AreaPatTypeNo" HeaderText="地区病人类别" SortExpression="AreaPatTypeNo" />
        </Columns>
    </yyc:SmartGridView>
    <asp:ObjectDataSource ID="objSrcGridView" runat="server" TypeName="BLL.DBSelect" SelectMethod="GetOnePageData" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
