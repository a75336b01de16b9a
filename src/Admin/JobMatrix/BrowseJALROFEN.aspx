<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.BrowseJALROFEN" %>
<%@ Register TagPrefix="uc" TagName="FilterControl" Src="~/Controls/FilterControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="JALROFENControl" Src="~/Controls/JALROFENControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="JobGoalEdit" Src="~/Controls/JobGoalEdit.ascx" %>
<%@ Register TagPrefix="uc" TagName="JobResponsibilityEdit" Src="~/Controls/JobResponsibilityEdit.ascx" %>
<%@ Register TagPrefix="uc" TagName="JobWinningAttrsEdit" Src="~/Controls/JobWinningAttrsEdit.ascx" %>
<html>
<head><title>Master entries</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<h3><asp:Label id="lblTitle" runat="server" Text="Search all entries" /></h3>
<asp:DropDownList id="listType" runat="server">
  <asp:ListItem Value="0">All</asp:ListItem><asp:ListItem Value="1">Goals</asp:ListItem><asp:ListItem Value="2">Responsibilities</asp:ListItem><asp:ListItem Value="3">Winning attributes</asp:ListItem>
</asp:DropDownList> <asp:Button id="btnGo" runat="server" Text="Go" CausesValidation="false" />
<h3><asp:Label id="headerMessage" runat="server" /></h3>
<uc:FilterControl id="controlFilter" runat="server" Visible="false" />
<p><asp:Label id="message" runat="server" Visible="false" Text="There are no entries." /></p>
<uc:JALROFENControl id="controlJALROFEN" runat="server" />
<h3><asp:Label id="createNewHeaderMessage" runat="server" /></h3>
<asp:Panel id="pannelJobGoalEdit" runat="server" Visible="false"><uc:JobGoalEdit id="controlJobGoalEdit" runat="server" /><asp:Button id="buttonAddJobGoal" runat="server" Text="Add" /></asp:Panel>
<asp:Panel id="panelJobResponsibilityEdit" runat="server" Visible="false"><uc:JobResponsibilityEdit id="controlJobResponsibilityEdit" runat="server" /><asp:Button id="buttonJobResponsibility" runat="server" Text="Add" /></asp:Panel>
<asp:Panel id="panelJobWinningAttrEdit" runat="server" Visible="false"><uc:JobWinningAttrsEdit id="controlJobWinningAttrEdit" runat="server" /><asp:Button id="buttonJobWinningAttr" runat="server" Text="Add" /></asp:Panel>
</form>
</body>
</html>
