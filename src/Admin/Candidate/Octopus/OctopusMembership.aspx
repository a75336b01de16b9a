<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Candidate.Octopus.OctopusMembership" %>
<html>
<head><title>Octopus membership</title></head>
<body>
<h3>Octopus membership</h3>
<table>
<tr><td>Card number</td><td><asp:Label id="lblCardNumber" runat="server" /></td></tr>
<tr><td>Loyalty number</td><td><asp:Label id="lblLoyaltyNumber" runat="server" /></td></tr>
<tr><td>Identity number</td><td><asp:Label id="lblIdentityNumber" runat="server" /></td></tr>
<tr><td>Passport number</td><td><asp:Label id="lblPassportNumber" runat="server" /></td></tr>
</table>
</body>
</html>
