<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.CreateLocalDataSource" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<html>
<head>
<title>生成本地数据源</title>
<link rel="stylesheet" href="../css/common.css" />
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<uc1:TitleTool ID="TitleTool1" runat="server" />
<asp:TextBox ID="txt_Specification_Hid" runat="server" Style="display:none" /><asp:TextBox ID="txt_Unit_Hid" runat="server" Style="display:none" />
<asp:Button ID="btnCrdata" runat="server" Text="生成药品名称数据" CssClass="htc_btn" OnClick="btnCrdata_Click" />
<asp:Label ID="lblMsg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
