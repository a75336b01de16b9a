<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.Dept_VS_Ward" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<%@ Register Assembly="YYControls" Namespace="YYControls" TagPrefix="yyc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<html>
<head id="Head1" runat="server">
<title>临床科室与病房对照</title>
<link rel="stylesheet" href="../css/common.css" />
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<uc1:TitleTool ID="TitleTool1" runat="server" />
<table>
<tr><td valign="top">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <yyc:SmartGridView ID="sgv1" runat="server" DataSourceID="objSrcGridView" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        AllowSorting="true" CssClass="gridViewstyle" HeaderStyle-CssClass="HeaderRow" OnRowCommand="sgv1_RowCommand"
        OnSorting="sgv1_Sorting" OnSorted="sgv_Sorted" OnPageIndexChanging="sgv1_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="DeptID" HeaderText="病区代码" SortExpression="DeptID" />
            <asp:BoundField DataField="DeptName" HeaderText="病区名称（双击选择）" SortExpression="DeptName" />
        </Columns>
    </yyc:SmartGridView>
    <asp:ObjectDataSource ID="objSrcGridView" runat="server" TypeName="BLL.DBSelect" SelectMethod="GetOnePageData" />
    </ContentTemplate></asp:UpdatePanel>
</td><td valign="top">
    <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
    <input type="hidden" id="hidPaAreaID" runat="server" /><input type="hidden" id="hidDeptID" runat="server" />
    <table>
    <tr><td>病区</td><td><asp:Label ID="labPaAreaName" runat="server" /></td></tr>
    <tr><td>科室</td><td><asp:DropDownList ID="ddl_Unit" runat="server" />
        <ajax:ListSearchExtender ID="ddl_Unit_ListSearchExtender" runat="server" TargetControlID="ddl_Unit" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ddl_Unit" ValidationGroup="save" ErrorMessage="*" /></td></tr>
    <tr><td>序号</td><td><asp:TextBox ID="txtNum" runat="server" CssClass="htc_txt" />
        <ajax:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtNum" ValidChars="0123456789" /></td></tr>
    <tr><td></td><td><asp:LinkButton ID="btn_Save" runat="server" Text="保存" CssClass="htc_btn" ValidationGroup="save" OnClick="btn_Save_Click" />
        <asp:LinkButton ID="btn_Search" runat="server" Text="按科室查询" CssClass="htc_btn" OnClick="btn_Search_Click" />
        <asp:Label ID="lb_mx" runat="server" ForeColor="Red" /></td></tr>
    </table>
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
    <yyc:SmartGridView ID="sgv2" runat="server" DataSourceID="objSrcGridView2" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        AllowSorting="true" CssClass="gridViewstyle" HeaderStyle-CssClass="HeaderRow" OnRowCommand="sgv2_RowCommand"
        OnSorting="sgv2_Sorting" OnSorted="sgv2_Sorted" OnPageIndexChanging="sgv2_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="SerialNo" HeaderText="序号" SortExpression="SerialNo" />
            <asp:BoundField DataField="WardCodeName" HeaderText="病区" />
            <asp:BoundField DataField="DeptCode" HeaderText="科室代码" SortExpression="DeptCode" />
            <asp:BoundField DataField="DeptCodeName" HeaderText="科室名称" />
            <asp:TemplateField><ItemTemplate>
                <asp:LinkButton ID="btnUpdate" runat="server" Text="修改" CommandName="modify" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="btnUpdate_Command" />
                <asp:LinkButton ID="btnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="btnDel_Command" OnClientClick="return confirm('确定删除吗？');" />
            </ItemTemplate></asp:TemplateField>
        </Columns>
    </yyc:SmartGridView>
    <asp:ObjectDataSource ID="objSrcGridView2" runat="server" TypeName="BLL.DBSelect" SelectMethod="GetOnePageData" />
    </ContentTemplate></asp:UpdatePanel>
</td></tr>
</table>
</form>
</body>
</html>
