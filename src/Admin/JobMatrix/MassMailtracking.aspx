<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.JobMatrix.MassMailtracking" %>
<%@ Register TagPrefix="uc" TagName="MassMailtracking" Src="~/Controls/MassMailtracking.ascx" %>
<html>
<head><title>Mail tracking</title></head>
<body>
<form runat="server">
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<div id="Div1" runat="server">
<h3>Mail tracking</h3>
Heard from <asp:DropDownList id="ddnHeardFromList" runat="server">
<asp:ListItem Value="0">All</asp:ListItem>
<asp:ListItem Value="Contoso Group/Fabrikam">Contoso Group/Fabrikam</asp:ListItem>
<asp:ListItem Value="Northwind Traders">Northwind Traders</asp:ListItem>
<asp:ListItem Value="Tailspin Partners">Tailspin Partners</asp:ListItem>
</asp:DropDownList>
<asp:Button id="buttonSearch" runat="server" Text="Search" OnClick="buttonSearch_Click" />
</div>
<div id="Div2" runat="server">
<uc:MassMailtracking id="MassMailtrackingControl" runat="server" Visible="false" />
</div>
<uc:Footer id="Footer1" runat="server" />
</form>
</body>
</html>
