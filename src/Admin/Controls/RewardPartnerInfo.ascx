<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.RewardPartnerInfo" %>
<h3><asp:Label id="lblProviderName" runat="server" /></h3>
<table>
  <tr><td>Contact</td><td><asp:Label id="lblContactName" runat="server" /></td></tr>
  <tr><td>E-mail</td><td><asp:Label id="lblContactEmail" runat="server" /></td></tr>
  <tr><td>Phone</td><td><asp:Label id="lblContactPhoneNo" runat="server" /></td></tr>
  <tr><td>Point currency</td><td><asp:Label id="lblCurrency" runat="server" /></td></tr>
  <tr><td>Ratio</td><td><asp:Label id="lblRatio" runat="server" /></td></tr>
  <tr><td>Point symbol</td><td><asp:Label id="lblPointSymbol" runat="server" /></td></tr>
  <tr><td>URL</td><td><asp:Label id="lblUrlOfProvider" runat="server" /></td></tr>
</table>
