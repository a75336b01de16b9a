<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobFreeFormSummary" %>
<asp:Image id="imgCompanyLogo" runat="server" Visible="false" />
<admin:DynamicImage id="dynamicImage" runat="server" Visible="false" />
<h3><asp:Label id="lblJobTitle" runat="server" /></h3>
<table>
  <tr><td><asp:Label id="CompDesc" runat="server" Text="The company" /></td><td><asp:Label id="lblCompDescrip" runat="server" /></td></tr>
  <tr><td><asp:Label id="lblPosnGoals" runat="server" Text="Goals and responsibilities" /></td><td><asp:Label id="lblResponsibilities" runat="server" /></td></tr>
  <tr><td><asp:Label id="lblQualifReq" runat="server" Text="Qualifications and requirements" /></td><td><asp:Label id="lblRequirements" runat="server" /></td></tr>
  <tr><td><asp:Label id="lblOtherInfo" runat="server" Text="Other information" /></td><td><asp:Label id="lblOther" runat="server" /></td></tr>
  <tr><td><asp:Label id="lblUrl" runat="server" Text="Apply at" /></td><td><asp:Label id="lnkURL" runat="server" /></td></tr>
</table>
