<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.JobMatrix.BrowseTempJALROFEN" %>
<%@ Register TagPrefix="uc" TagName="TempJobMatrixInfo" Src="~/Controls/TempJobMatrixInfo.ascx" %>
<%@ Register TagPrefix="uc" TagName="TempMatrixJALROFEN" Src="~/Controls/TempMatrixJALROFEN.ascx" %>
<%@ Register TagPrefix="uc" TagName="TempJALROFENControl" Src="~/Controls/TempJALROFENControl.ascx" %>
<html>
<head><title>Staged entries</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:TempJobMatrixInfo id="TempJobMatrixInfo1" runat="server" />
<uc:TempMatrixJALROFEN id="TempMatrixJALROFEN1" runat="server" />
<h4>Entries of the combination</h4>
<asp:DropDownList id="dpdFilter" runat="server">
  <asp:ListItem>All</asp:ListItem><asp:ListItem>Goals</asp:ListItem><asp:ListItem>Responsibilities</asp:ListItem><asp:ListItem>Winning Attributes</asp:ListItem>
</asp:DropDownList> <asp:Button id="btnGo" runat="server" Text="Go" OnClick="btnGo_Click" CausesValidation="false" />
<uc:TempJALROFENControl id="TempJALROFENControl1" runat="server" />
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
