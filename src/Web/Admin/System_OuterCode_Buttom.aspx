<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.System_OuterCode_Buttom" %>
<%@ Register Assembly="YYControls" Namespace="YYControls" TagPrefix="yyc" %>
<html>
<head>
<title>系统外码</title>
<link rel="stylesheet" href="../css/common.css" />
</head>
<body>
<form id="form1" runat="server">
<asp:Button ID="btn_SearchBed" runat="server" Text="刷新" CssClass="htc_btn" OnClick="btn_SearchBed_Click" />
<asp:Panel ID="Panel1" runat="server">
<yyc:SmartGridView ID="sgv1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" AllowSorting="true"
    CssClass="gridViewstyle" HeaderStyle-CssClass="HeaderRow" OnRowCommand="sgv1_RowCommand" OnSorting="sgv1_Sorting"
    OnPageIndexChanging="sgv1_PageIndexChanging" OnRowDataBound="sgv1_RowDataBound">
    <Columns>
        <asp:BoundField DataField="OcTable" HeaderText="表名" SortExpression="OcTable" />
        <asp:BoundField DataField="OcField" HeaderText="字段" SortExpression="OcField" />
        <asp:BoundField DataField="OcFieldTitle" HeaderText="字段标题" />
        <asp:BoundField DataField="OcFieldDisplay" HeaderText="显示字段" />
        <asp:BoundField DataField="OcFieldValue" HeaderText="取值字段" />
        <asp:BoundField DataField="OcValueCondition" HeaderText="取值条件" />
        <asp:BoundField DataField="OcStatisFlag" HeaderText="统计" SortExpression="OcStatisFlag" />
        <asp:TemplateField><ItemTemplate>
            <asp:ImageButton ID="img_sel" runat="server" AlternateText="选择" CommandName="DoubleClick" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="img_sel_Command" />
            <asp:ImageButton ID="img_del" runat="server" AlternateText="删除" CommandName="del" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="img_del_Command" OnClientClick="return confirm('确定删除吗？');" />
        </ItemTemplate></asp:TemplateField>
    </Columns>
</yyc:SmartGridView>
</asp:Panel>
</form>
</body>
</html>
