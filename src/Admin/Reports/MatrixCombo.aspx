<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Reports.MatrixCombos" %>
<%@ Register TagPrefix="uc" TagName="MatrixComboRpt" Src="~/Controls/MatrixComboRpt.ascx" %>
<html>
<head><title>Matrix combinations</title></head>
<body>
<form runat="server">
<admin:Navigator id="Navigator1" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3><asp:Label id="lblRptName" runat="server" /></h3>
<asp:Panel id="pnlReportOptions" runat="server">
<asp:CheckBox id="chkJalrofen1" runat="server" /> <asp:CheckBox id="chkJalrofen2" runat="server" /> <asp:CheckBox id="chkJalrofen3" runat="server" />
<asp:Button id="btnReport" runat="server" Text="Report" /><br />
<asp:DropDownList id="FilterColumnsList" runat="server" /> <asp:DropDownList id="FilterOperaterList" runat="server" />
<asp:TextBox id="FilterStrTextBox" runat="server" /> <asp:Button id="btnFilter" runat="server" Text="Filter" />
</asp:Panel>
<asp:Label id="errorMessage" runat="server" ForeColor="Red" />
<asp:Label id="lblRecordCount" runat="server" />
<uc:MatrixComboRpt id="MatrixComboRptControl" runat="server" />
</form>
</body>
</html>
