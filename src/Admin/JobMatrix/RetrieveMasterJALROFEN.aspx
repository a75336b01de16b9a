<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.RetrieveMasterJALROFEN" %>
<%@ Register TagPrefix="uc" TagName="MatrixDataSetControl" Src="~/Controls/MatrixDataSetControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="FilterControl" Src="~/Controls/FilterControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="JALROFENControl" Src="~/Controls/JALROFENControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="JobGoalEdit" Src="~/Controls/JobGoalEdit.ascx" %>
<%@ Register TagPrefix="uc" TagName="JobResponsibilityEdit" Src="~/Controls/JobResponsibilityEdit.ascx" %>
<%@ Register TagPrefix="uc" TagName="JobWinningAttrsEdit" Src="~/Controls/JobWinningAttrsEdit.ascx" %>
<html>
<head><title>Add entries to a data set</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<uc:MatrixDataSetControl id="controlMatrixDataSet" runat="server" />
<h3><asp:Label id="headerMessage" runat="server" /></h3>
<uc:FilterControl id="controlFilter" runat="server" />
<uc:JALROFENControl id="controlJALROFEN" runat="server" />
<asp:Button id="add" runat="server" Text="Add to the data set" CausesValidation="false" />
<table><tr id="EditJALROFENMaster" runat="server"><td></td></tr></table>
<h3><asp:Label id="createNewHeaderMessage" runat="server" /></h3>
<asp:Panel id="pannelJobGoalEdit" runat="server" Visible="false"><uc:JobGoalEdit id="controlJobGoalEdit" runat="server" /><asp:Button id="buttonAddJobGoal" runat="server" Text="Add" /> <asp:Button id="buttonSearchAndCreateJobGoal" runat="server" Text="Search" Visible="false" /></asp:Panel>
<asp:Panel id="panelJobResponsibilityEdit" runat="server" Visible="false"><uc:JobResponsibilityEdit id="controlJobResponsibilityEdit" runat="server" /><asp:Button id="buttonJobResponsibility" runat="server" Text="Add" /> <asp:Button id="buttonSearchAndCreateJobResponsibility" runat="server" Text="Search" Visible="false" /></asp:Panel>
<asp:Panel id="panelJobWinningAttrEdit" runat="server" Visible="false"><uc:JobWinningAttrsEdit id="controlJobWinningAttrEdit" runat="server" /><asp:Button id="buttonJobWinningAttr" runat="server" Text="Add" /> <asp:Button id="buttonSearchAndCreateJobWinningAttr" runat="server" Text="Search" Visible="false" /></asp:Panel>
</form>
</body>
</html>
