<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.FeeManage" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<%@ Register Assembly="YYControls" Namespace="YYControls" TagPrefix="yyc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<html>
<head id="Head1" runat="server">
<title>费别维护</title>
<link rel="stylesheet" href="../css/common.css" />
<script type="text/javascript" src="../js/common.js"></script>
<script type="text/javascript">
// 允许欠费时不设预交金
function check() { document.getElementById('PL').style.display = document.getElementById('chk_ArrearageFlag').checked ? 'none' : ''; }
</script>
</head>
<body onload="check()">
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<uc1:TitleTool ID="TitleTool1" runat="server" />
<asp:UpdatePanel ID="up1" runat="server"><ContentTemplate>
<input type="hidden" id="hidValue" runat="server" />
<asp:TextBox ID="txt_Flag" runat="server" Style="display:none" />
<table>
<tr><td>费别</td><td><asp:TextBox ID="txt_Fee" runat="server" CssClass="htc_txt" /></td>
    <td>序号</td><td><asp:TextBox ID="txtNum" runat="server" CssClass="htc_txt" />
    <ajax:FilteredTextBoxExtender ID="txt_DoctorLimit_FilteredTextBoxExtender" runat="server" TargetControlID="txtNum" ValidChars="0123456789" /></td>
    <td>价格比例</td><td><asp:TextBox ID="txtNumerator" runat="server" CssClass="htc_txt" Width="40" />
    <ajax:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtNumerator" ValidChars="0123456789." /> /
    <asp:TextBox ID="txtDenominator" runat="server" CssClass="htc_txt" Width="40" />
    <ajax:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="txtDenominator" ValidChars="0123456789." /></td></tr>
<tr><td></td><td><asp:CheckBox ID="chb_VIP_Flag" runat="server" Text="VIP患者" /> <asp:CheckBox ID="chk_ArrearageFlag" runat="server" Text="允许欠费" onclick="check()" /></td>
    <td>优先标志</td><td><asp:DropDownList ID="ddl_PriorityFlag" runat="server">
        <asp:ListItem Value="">请选择...</asp:ListItem><asp:ListItem Value="0">普通</asp:ListItem><asp:ListItem Value="1">优先门诊</asp:ListItem>
        <asp:ListItem Value="2">优先门诊、住院</asp:ListItem><asp:ListItem Value="3">优先住院</asp:ListItem><asp:ListItem Value="9">优先其他</asp:ListItem></asp:DropDownList></td>
    <td>价格标志</td><td><asp:DropDownList ID="ddl_PriceFavourable" runat="server">
        <asp:ListItem Value="">请选择...</asp:ListItem><asp:ListItem Value="0">适用标准价格</asp:ListItem><asp:ListItem Value="1">适用优惠价格</asp:ListItem>
        <asp:ListItem Value="3">VIP价</asp:ListItem><asp:ListItem Value="9">适用按收费比例收费</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>打印方式</td><td><asp:DropDownList ID="ddl_Print" runat="server">
        <asp:ListItem Value="">请选择...</asp:ListItem><asp:ListItem Value="1">只打印门诊发票</asp:ListItem><asp:ListItem Value="2">打印门诊发票与住院发票</asp:ListItem>
        <asp:ListItem Value="3">只打印住院发票</asp:ListItem><asp:ListItem Value="0">不打印</asp:ListItem></asp:DropDownList></td>
    <td colspan="4"><asp:Panel ID="PL" runat="server">预交金限额 <asp:TextBox ID="txt_PrepayLimit" runat="server" CssClass="htc_txt" Width="60" />
    预交金比例 <asp:TextBox ID="txt_PrepayRatio" runat="server" CssClass="htc_txt" Width="60" /></asp:Panel></td></tr>
<tr><td>项目数</td><td><asp:TextBox ID="txt_ItemLimit" runat="server" CssClass="htc_txt" /></td>
    <td>门诊必用药最大天数</td><td><asp:TextBox ID="txt_OutpDayLimit" runat="server" CssClass="htc_txt" /></td>
    <td>慢性病必用药最大天数</td><td><asp:TextBox ID="txt_ChronicDayLimit" runat="server" CssClass="htc_txt" /></td></tr>
<tr><td>急诊必用药最大天数</td><td><asp:TextBox ID="txt_EmergencyDayLimit" runat="server" CssClass="htc_txt" /></td>
    <td>药剂限价</td><td><asp:TextBox ID="txt_RecipeCostLimit" runat="server" CssClass="htc_txt" /></td>
    <td>最大预支</td><td><asp:TextBox ID="Txt_MaxMedicationAdvance" runat="server" CssClass="htc_txt" /></td></tr>
<tr><td>付费期限</td><td><asp:TextBox ID="Txt_InputSettleDeadline" runat="server" CssClass="htc_txt" /></td>
    <td>拼音码</td><td><asp:TextBox ID="pym" runat="server" CssClass="htc_txt" /></td>
    <td>五笔码</td><td><asp:TextBox ID="wbm" runat="server" CssClass="htc_txt" /></td></tr>
<tr><td></td><td colspan="5"><asp:LinkButton ID="btn_Save" runat="server" Text="保存" CssClass="htc_btn" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btnReset" runat="server" Text="重置" CssClass="htc_btn" OnClick="btnReset_Click" />
    <asp:Label ID="lb_mx" runat="server" ForeColor="Red" /></td></tr>
</table>
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <yyc:SmartGridView ID="sgv1" runat="server" DataSourceID="objSrcGridView" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        AllowSorting="true" CssClass="gridViewstyle" HeaderStyle-CssClass="HeaderRow" OnRowCommand="sgv1_RowCommand"
        OnSorting="sgv1_Sorting" OnSorted="sgv_Sorted" OnPageIndexChanging="sgv1_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="FeeType" HeaderText="费别" SortExpression="FeeType" />
            <asp:BoundField DataField="No" HeaderText="序号" SortExpression="No" />
            <asp:BoundField DataField="VIPFlag" HeaderText="VIP" SortExpression="VIPFlag" />
            <asp:BoundField DataField="ArrearageFlag" HeaderText="欠费" SortExpression="ArrearageFlag" />
            <asp:BoundField DataField="PriceNumerator" HeaderText="分子" SortExpression="PriceNumerator" />
            <asp:BoundField DataField="PriceDenominator" HeaderText="分母" SortExpression="PriceDenominator" />
            <asp:BoundField DataField="PriorityFlag" HeaderText="优先" SortExpression="PriorityFlag" />
            <asp:BoundField DataField="PriorityFlag_text" HeaderText="优先标志" SortExpression="PriorityFlag_text" />
            <asp:BoundField DataField="VIPFlag_text" HeaderText="VIP患者" SortExpression="VIPFlag_text" />
            <asp:BoundField DataField="PriceFlag" HeaderText="价格" SortExpression="PriceFlag" />
            <asp:BoundField DataField="PriceFlag_text" HeaderText="价格标志" SortExpression="PriceFlag_text" />
            <asp:BoundField DataField="InvoicePrintFlag" HeaderText="打印" SortExpression="InvoicePrintFlag" />
            <asp:BoundField DataField="InvoicePrintFlag_text" HeaderText="打印方式" SortExpression="InvoicePrintFlag_text" />
            <asp:BoundField DataField="PrepayLimit" HeaderText="预交金限额" SortExpression="PrepayLimit" />
            <asp:BoundField DataField="PrepayRatio" HeaderText="预交金比例" SortExpression="PrepayRatio" />
            <asp:BoundField DataField="ItemLimit" HeaderText="项目数" SortExpression="ItemLimit" />
            <asp:BoundField DataField="OutpDayLimit" HeaderText="门诊天数" SortExpression="OutpDayLimit" />
            <asp:BoundField DataField="ChronicDayLimit" HeaderText="慢性病天数" SortExpression="ChronicDayLimit" />
            <asp:BoundField DataField="EmergencyDayLimit" HeaderText="急诊天数" SortExpression="EmergencyDayLimit" />
            <asp:BoundField DataField="RecipeCostLimit" HeaderText="药剂限价" SortExpression="RecipeCostLimit" />
            <asp:BoundField DataField="MaxMedicationAdvance" HeaderText="最大预支" SortExpression="MaxMedicationAdvance" />
            <asp:BoundField DataField="InputSettleDeadline" HeaderText="付费期限" SortExpression="InputSettleDeadline" />
            <asp:BoundField DataField="PhoneticCode" HeaderText="拼音码" SortExpression="PhoneticCode" />
            <asp:BoundField DataField="WangCode" HeaderText="五笔码" SortExpression="WangCode" />
            <asp:TemplateField><ItemTemplate>
                <asp:LinkButton ID="btnUpdate" runat="server" Text="修改" CommandName="modify" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="btnUpdate_Command" />
                <asp:LinkButton ID="btnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="btnDel_Command" OnClientClick="return confirm('确定删除吗？');" />
            </ItemTemplate></asp:TemplateField>
        </Columns>
    </yyc:SmartGridView>
    <asp:ObjectDataSource ID="objSrcGridView" runat="server" TypeName="BLL.DBSelect" SelectMethod="GetOnePageData" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
