<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.UserAccount" %>
<p>Company: <asp:Label id="lblCompanyname" runat="server" /></p>
<p><asp:Label id="lblMessage" runat="server" /> <asp:Label id="lblException" runat="server" ForeColor="Red" /></p>
<table>
<tr><td>First name</td><td><asp:TextBox id="txtFName" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtFName" ErrorMessage="Required" /></td></tr>
<tr><td>Middle name</td><td><asp:TextBox id="txtMname" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtMname" ErrorMessage="Required" /></td></tr>
<tr><td>Last name</td><td><asp:TextBox id="txtLname" runat="server" /> <asp:RequiredFieldValidator id="Requiredfieldvalidator7" runat="server" ControlToValidate="txtLname" ErrorMessage="Required" /></td></tr>
<tr><td>E-mail</td><td><asp:TextBox id="txtEmail" runat="server" /> <asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtEmail" ErrorMessage="Required" /> <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[^@\s]+" ErrorMessage="Not an e-mail address" /></td></tr>
<tr><td>Password</td><td><asp:TextBox id="txtPassword" runat="server" TextMode="Password" /> <asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="txtPassword" ErrorMessage="Required" /></td></tr>
<tr><td>Confirm password</td><td><asp:TextBox id="txtConfirmpass" runat="server" TextMode="Password" /> <asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="txtConfirmpass" ErrorMessage="Required" /> <asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtConfirmpass" ControlToCompare="txtPassword" ErrorMessage="The passwords differ" /></td></tr>
<tr><td>User type</td><td><asp:DropDownList id="ddnUserType" runat="server" /></td></tr>
<asp:PlaceHolder id="plnAdmin" runat="server">
<tr><td>Admin</td><td><asp:CheckBox id="chkAdmin" runat="server" /></td></tr>
<tr><td>Admin type</td><td><asp:DropDownList id="ddnAdminUserType" runat="server"><asp:ListItem Value="0">Admin</asp:ListItem><asp:ListItem Value="1">Senior admin</asp:ListItem></asp:DropDownList></td></tr>
</asp:PlaceHolder>
</table>
<input type="hidden" id="hdCompanyUserSid" runat="server" /><input type="hidden" id="hiddenCompanySid" runat="server" />
<asp:Button id="btnUpdate" runat="server" Text="Update" />
