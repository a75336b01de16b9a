<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.ProExperience" %>
<table id="proExpTable" runat="server" width="100%">
<tr><td id="proExperience" runat="server" valign="top"></td><td valign="top">Reports:</td><td id="totalNumbers" runat="server" valign="top"></td></tr>
<tr><td colspan="3">Responsibilities:<ul><asp:Repeater id="rptProExpResponsibilites" runat="server"><ItemTemplate><li><%# Container.DataItem %></li></ItemTemplate></asp:Repeater></ul>
Achievements:<ul><asp:Repeater id="rptProExpAchievements" runat="server"><ItemTemplate><li><%# Container.DataItem %></li></ItemTemplate></asp:Repeater></ul>
Winning attributes:<ul><asp:Repeater id="rptProExpWinningAttributes" runat="server"><ItemTemplate><li><%# Container.DataItem %></li></ItemTemplate></asp:Repeater></ul></td></tr>
</table>
