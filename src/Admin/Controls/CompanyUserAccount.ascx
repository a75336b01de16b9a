<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.CompanyUserAccount" %>
<p><asp:Label id="lblMessage" runat="server" /> <asp:Label id="lblException" runat="server" ForeColor="Red" /></p>
<table>
<tr><td>Company</td><td><asp:Label id="lblCompanyname" runat="server" /> <asp:Label id="lblDivision" runat="server" /></td></tr>
<tr><td>Address</td><td><asp:Label id="lblAddress" runat="server" /> <asp:Label id="lblAddress2" runat="server" /> <asp:Label id="lblAddress3" runat="server" /></td></tr>
<tr><td>Phone, mobile, fax</td><td><asp:Label id="lblPhone" runat="server" /> <asp:Label id="lblMobilePhone" runat="server" /> <asp:Label id="lblFax" runat="server" /></td></tr>
<tr><td>Registration no.</td><td><asp:Label id="lblRegNo" runat="server" /></td></tr>
<tr><td>Postings bought</td><td><asp:Label id="lblPostingNo" runat="server" /></td></tr>
<tr><td>Website</td><td><asp:Label id="lblWebsite" runat="server" /></td></tr>
<tr><td>Contact</td><td><asp:Label id="lblContactName" runat="server" /> <asp:Label id="lblPositionTitle" runat="server" /> <asp:Label id="lblContactEmail" runat="server" /></td></tr>
<tr><td colspan="2"><b>First user</b></td></tr>
<tr><td>First name</td><td><asp:TextBox id="txtFName" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtFName" ErrorMessage="Required" /></td></tr>
<tr><td>Middle name</td><td><asp:TextBox id="txtMname" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtMname" ErrorMessage="Required" /></td></tr>
<tr><td>Last name</td><td><asp:TextBox id="txtLname" runat="server" /> <asp:RequiredFieldValidator id="Requiredfieldvalidator7" runat="server" ControlToValidate="txtLname" ErrorMessage="Required" /></td></tr>
<tr><td>E-mail</td><td><asp:TextBox id="txtEmail" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtEmail" ErrorMessage="Required" /> <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[^@\s]+" ErrorMessage="Not an e-mail address" /> <asp:Label id="lblEmailvali" runat="server" /></td></tr>
<tr><td>Password</td><td><asp:TextBox id="txtPassword" runat="server" TextMode="Password" /> <asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="txtPassword" ErrorMessage="Required" /></td></tr>
<tr><td>Confirm password</td><td><asp:TextBox id="txtConfirmpass" runat="server" TextMode="Password" /> <asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="txtConfirmpass" ErrorMessage="Required" /> <asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtConfirmpass" ControlToCompare="txtPassword" ErrorMessage="The passwords differ" /></td></tr>
</table>
<input type="hidden" id="hdCountry" runat="server" /><input type="hidden" id="hdCity" runat="server" /><input type="hidden" id="hdState" runat="server" /><input type="hidden" id="hdCompanyDescription" runat="server" /><input type="hidden" id="hdLogo" runat="server" /><input type="hidden" id="hdZip" runat="server" />
<asp:Button id="btnBack" runat="server" Text="Back" OnClick="GoBack" CausesValidation="false" /><asp:Button id="backButton" runat="server" Text="Back" OnClick="GoBack" CausesValidation="false" Visible="false" />
<asp:Button id="btnCreateacc" runat="server" Text="Create Account" /> <asp:Button id="btnNext" runat="server" Text="Next" />
