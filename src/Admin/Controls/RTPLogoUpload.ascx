<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.RTPLogoUpload" %>
<h3><asp:Label id="lblProviderName" runat="server" /></h3>
<table>
  <tr><td>Co-brand header</td><td><input id="imgCobrandHeader" type="file" runat="server" /></td><td><asp:Image id="imageCobrandHeader" runat="server" /></td></tr>
  <tr><td>Ad-copy header</td><td><input id="imgAdCopyHeader" type="file" runat="server" /></td><td><asp:Image id="imageAdCopyHeader" runat="server" /></td></tr>
  <tr><td>Disclaimer</td><td><input id="imgDisclaimer" type="file" runat="server" /></td><td><asp:Image id="imageDisclaimer" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button id="btnUpload" runat="server" Text="Upload" /> <asp:Label id="lblMessage" runat="server" /></td><td></td></tr>
</table>
