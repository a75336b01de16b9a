<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.System_OuterCode_Top" %>
<html>
<head>
<title>系统外码</title>
<link rel="stylesheet" href="../css/common.css" />
</head>
<body>
<form id="form1" runat="server">
<asp:TextBox ID="txt_old_OcTable" runat="server" Style="display:none" /><asp:TextBox ID="txt_old_OcField" runat="server" Style="display:none" />
<asp:TextBox ID="OptionFlag" runat="server" Style="display:none" />
<table>
<tr><td>表名</td><td><asp:TextBox ID="txt_OcTable" runat="server" CssClass="htc_txt" /></td>
    <td>字段</td><td><asp:TextBox ID="txt_OcField" runat="server" CssClass="htc_txt" /></td>
    <td>字段标题</td><td><asp:TextBox ID="txt_OcFieldTitle" runat="server" CssClass="htc_txt" /></td>
    <td>显示字段</td><td><asp:TextBox ID="txt_OcFieldDisplay" runat="server" CssClass="htc_txt" /></td></tr>
<tr><td>取值字段</td><td><asp:TextBox ID="txt_OcFieldValue" runat="server" CssClass="htc_txt" /></td>
    <td>取值条件</td><td><asp:TextBox ID="txt_OcValueCondition" runat="server" CssClass="htc_txt" /></td>
    <td>统计</td><td><asp:DropDownList ID="ddl_OcStatisFlag" runat="server">
        <asp:ListItem Value="0">不进行统计</asp:ListItem><asp:ListItem Value="1">日报统计</asp:ListItem><asp:ListItem Value="3">按日统计</asp:ListItem></asp:DropDownList></td>
    <td><asp:Button ID="btn_Add" runat="server" Text="新增" CssClass="htc_btn" OnClick="btn_Add_Click" />
    <asp:Button ID="btn_Update" runat="server" Text="修改" CssClass="htc_btn" OnClick="btn_Update_Click" />
    <asp:TextBox ID="txt_Mess" runat="server" ReadOnly="true" BorderStyle="None" ForeColor="Red" /></td></tr>
</table>
</form>
<script type="text/javascript">
if (document.getElementById('txt_Mess').value && parent.frames['Buttom']) parent.frames['Buttom'].location.reload();
</script>
</body>
</html>
