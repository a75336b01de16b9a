<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.CompanyConfirmNewRegistration" %>
<asp:Label id="lblException" runat="server" ForeColor="Red" />
<table>
<tr><td>Company</td><td><asp:Label id="lblCompanyname" runat="server" /> <asp:Label id="lblDivision" runat="server" /></td></tr>
<tr><td>Address</td><td><asp:Label id="lblAddress" runat="server" /> <asp:Label id="lblAddress2" runat="server" /> <asp:Label id="lblAddress3" runat="server" /></td></tr>
<tr><td>Phone</td><td><asp:Label id="lblPhone" runat="server" /></td></tr>
<tr><td>Fax</td><td><asp:Label id="lblFax" runat="server" /></td></tr>
<tr><td>User</td><td><asp:Label id="lblFname" runat="server" /> <asp:Label id="lblMname" runat="server" /> <asp:Label id="lblLname" runat="server" /></td></tr>
<tr><td>E-mail</td><td><asp:Label id="lblEmail" runat="server" /></td></tr>
<tr><td>Password</td><td><asp:Label id="lblPassword" runat="server" /></td></tr>
</table>
<input type="hidden" id="hdCountry" runat="server" /><input type="hidden" id="hdCity" runat="server" /><input type="hidden" id="hdState" runat="server" /><input type="hidden" id="hdZip" runat="server" /><input type="hidden" id="hdCompanyDescription" runat="server" /><input type="hidden" id="hdLogo" runat="server" />
<asp:Panel id="pnlCreatebutton" runat="server"><asp:Button id="btnCreateacc" runat="server" Text="Create Account" /></asp:Panel>
<asp:Panel id="pnlAdduser" runat="server" Visible="false"><input type="button" id="btnAdduser" runat="server" value="Add another user" /></asp:Panel>
