<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.Price_VS_Recipe" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<%@ Register Assembly="YYControls" Namespace="YYControls" TagPrefix="yyc" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajax" %>
<html>
<head id="Head1" runat="server">
<title>价表项目分类与处方项目分类对照</title>
<link rel="stylesheet" href="../css/common.css" />
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<uc1:TitleTool ID="TitleTool1" runat="server" />
<asp:UpdatePanel ID="up1" runat="server"><ContentTemplate>
<span id="labFlag" runat="server" style="display:none">0</span><span id="labRecipe" runat="server" style="display:none"></span><span id="LabPrice" runat="server" style="display:none"></span>
<table>
<tr><td>处方项目分类</td><td><asp:DropDownList ID="ddl_Recipe" runat="server" />
    <ajax:ListSearchExtender ID="ddl_Unit_ListSearchExtender" runat="server" TargetControlID="ddl_Recipe" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="ddl_Recipe" ValidationGroup="save" ErrorMessage="*" /></td>
    <td>价表项目分类</td><td><asp:DropDownList ID="ddl_Price" runat="server" />
    <ajax:ListSearchExtender ID="ListSearchExtender1" runat="server" TargetControlID="ddl_Price" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddl_Price" ValidationGroup="save" ErrorMessage="*" /></td>
    <td><asp:LinkButton ID="btn_Save" runat="server" Text="保存" CssClass="htc_btn" ValidationGroup="save" OnClick="btn_Save_Click" />
    <asp:LinkButton ID="btnReset" runat="server" Text="重置" CssClass="htc_btn" OnClientClick="document.getElementById('ddl_Recipe').selectedIndex = document.getElementById('ddl_Price').selectedIndex = 0; return false;" />
    <asp:Label ID="lb_mx" runat="server" ForeColor="Red" /></td></tr>
</table>
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <yyc:SmartGridView ID="sgv1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        AllowSorting="true" CssClass="gridViewstyle" HeaderStyle-CssClass="HeaderRow" OnRowCommand="sgv1_RowCommand"
        OnSorting="sgv1_Sorting" OnSorted="sgv_Sorted" OnPageIndexChanging="sgv1_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="RecipeCode" HeaderText="处方分类代码" SortExpression="RecipeCode" />
            <asp:BoundField DataField="RecipeName" HeaderText="处方项目分类" SortExpression="RecipeName" />
            <asp:BoundField DataField="PriceCode" HeaderText="价表分类代码" SortExpression="PriceCode" />
            <asp:BoundField DataField="PriceName" HeaderText="价表项目分类" SortExpression="PriceName" />
            <asp:TemplateField><ItemTemplate>
                <asp:LinkButton ID="btnUpdate" runat="server" Text="修改" CommandName="modify" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="btnUpdate_Command" />
                <asp:LinkButton ID="btnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Container.DataItemIndex %>' OnCommand="btnDel_Command" OnClientClick="return confirm('确定删除吗？');" />
            </ItemTemplate></asp:TemplateField>
        </Columns>
    </yyc:SmartGridView>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
