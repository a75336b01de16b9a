<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.UpdateMasterJALROFEN2" %>
<%@ Register TagPrefix="uc" TagName="FilterControl" Src="~/Controls/FilterControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="JobGoalEdit" Src="~/Controls/JobGoalEdit.ascx" %>
<%@ Register TagPrefix="uc" TagName="JobResponsibilityEdit" Src="~/Controls/JobResponsibilityEdit.ascx" %>
<%@ Register TagPrefix="uc" TagName="JobWinningAttrsEdit" Src="~/Controls/JobWinningAttrsEdit.ascx" %>
<html>
<head><title>Master entry</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<script type="text/javascript">function Confirm(kind) { return confirm("Delete this " + kind + "?"); }</script>
<h3><asp:Label id="updateHeaderMessage" runat="server" /></h3>
<asp:Panel id="pannelJobGoalEdit" runat="server" Visible="false"><uc:JobGoalEdit id="controlJobGoalEdit" runat="server" /><asp:Button id="buttonUpdateJobGoal" runat="server" Text="Save" /> <asp:Button id="buttonDeleteJobGoal" runat="server" Text="Delete" CausesValidation="false" /></asp:Panel>
<asp:Panel id="panelJobResponsibilityEdit" runat="server" Visible="false"><uc:JobResponsibilityEdit id="controlJobResponsibilityEdit" runat="server" /><asp:Button id="buttonUpdateJobResponsibility" runat="server" Text="Save" /> <asp:Button id="buttonDeleteJobResponsibility" runat="server" Text="Delete" CausesValidation="false" /></asp:Panel>
<asp:Panel id="panelJobWinningAttrEdit" runat="server" Visible="false"><uc:JobWinningAttrsEdit id="controlJobWinningAttrEdit" runat="server" /><asp:Button id="buttonUpdateJobWinningAttr" runat="server" Text="Save" /> <asp:Button id="buttonDeleteJobWinningAttr" runat="server" Text="Delete" CausesValidation="false" /></asp:Panel>
<uc:FilterControl id="controlFilter" runat="server" Visible="false" />
</form>
</body>
</html>
