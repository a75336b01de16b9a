<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.RewardPartner" %>
<table>
  <tr><td>Provider name</td><td><asp:TextBox id="txtProviderName" runat="server" />
    <asp:RequiredFieldValidator id="RequireProviderName" runat="server" ControlToValidate="txtProviderName" Display="Dynamic" ErrorMessage="Enter the provider name." /></td></tr>
  <tr><td>Contact name</td><td><asp:TextBox id="txtContactName" runat="server" />
    <asp:RequiredFieldValidator id="RequireContactName" runat="server" ControlToValidate="txtContactName" Display="Dynamic" ErrorMessage="Enter the contact name." /></td></tr>
  <tr><td>Contact e-mail</td><td><asp:TextBox id="txtContactEmail" runat="server" />
    <asp:RequiredFieldValidator id="RequireContactEmail" runat="server" ControlToValidate="txtContactEmail" Display="Dynamic" ErrorMessage="Enter the contact e-mail." />
    <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtContactEmail" Display="Dynamic" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid e-mail address." /></td></tr>
  <tr><td>Contact phone</td><td><asp:TextBox id="txtContactPhoneNo" runat="server" />
    <asp:RequiredFieldValidator id="RequireContactPhoneNo" runat="server" ControlToValidate="txtContactPhoneNo" Display="Dynamic" ErrorMessage="Enter the contact phone." />
    <asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="txtContactPhoneNo" Display="Dynamic" ValidationExpression="[0-9 +()-]+" ErrorMessage="Enter a valid phone number." /></td></tr>
  <tr><td>Fax</td><td><asp:TextBox id="txtFaxNo" runat="server" />
    <asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="txtFaxNo" Display="Dynamic" ValidationExpression="[0-9 +()-]+" ErrorMessage="Enter a valid fax number." /></td></tr>
  <tr><td>Address</td><td><asp:TextBox id="txtAddress1" runat="server" /></td></tr>
  <tr><td></td><td><asp:TextBox id="txtAddress2" runat="server" /></td></tr>
  <tr><td>Primary colour</td><td><asp:TextBox id="txtPrimaryColor" runat="server" />
    <asp:RequiredFieldValidator id="RequirePrimaryColor" runat="server" ControlToValidate="txtPrimaryColor" Display="Dynamic" ErrorMessage="Enter the primary colour." />
    <asp:RegularExpressionValidator id="RegularExpressionValidator4" runat="server" ControlToValidate="txtPrimaryColor" Display="Dynamic" ValidationExpression="#?[0-9A-Fa-f]{6}" ErrorMessage="Enter a colour as #RRGGBB." /></td></tr>
  <tr><td>Secondary colour</td><td><asp:TextBox id="txtSecondaryColor" runat="server" />
    <asp:RegularExpressionValidator id="RegularExpressionValidator5" runat="server" ControlToValidate="txtSecondaryColor" Display="Dynamic" ValidationExpression="#?[0-9A-Fa-f]{6}" ErrorMessage="Enter a colour as #RRGGBB." /></td></tr>
  <tr><td>Point currency</td><td><asp:DropDownList id="cmbCurrency" runat="server" />
    <asp:CompareValidator id="RequireCurrencyOfPoint" runat="server" ControlToValidate="cmbCurrency" Operator="NotEqual" ValueToCompare="0" Display="Dynamic" ErrorMessage="Choose the point currency." /></td></tr>
  <tr><td>Ratio</td><td><asp:TextBox id="txtRatio" runat="server" />
    <asp:RequiredFieldValidator id="RequireRatio" runat="server" ControlToValidate="txtRatio" Display="Dynamic" ErrorMessage="Enter the ratio." />
    <asp:RegularExpressionValidator id="RegularExpressionRatio" runat="server" ControlToValidate="txtRatio" Display="Dynamic" ValidationExpression="\d+(\.\d+)?" ErrorMessage="Enter the ratio as a number." />
    <asp:CompareValidator id="CompareRatio" runat="server" ControlToValidate="txtRatio" Operator="GreaterThan" ValueToCompare="0" Type="Double" Display="Dynamic" ErrorMessage="The ratio must be above 0." /></td></tr>
  <tr><td>Point symbol</td><td><asp:TextBox id="txtPointSymbol" runat="server" />
    <asp:RequiredFieldValidator id="RequiredPointSymbol" runat="server" ControlToValidate="txtPointSymbol" Display="Dynamic" ErrorMessage="Enter the point symbol." /></td></tr>
  <tr><td>Status</td><td><asp:DropDownList id="cmbStatus" runat="server">
      <asp:ListItem Value="select">--Select--</asp:ListItem>
      <asp:ListItem Value="true">Active</asp:ListItem>
      <asp:ListItem Value="false">Inactive</asp:ListItem>
    </asp:DropDownList>
    <asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="cmbStatus" Operator="NotEqual" ValueToCompare="select" Display="Dynamic" ErrorMessage="Choose the status." /></td></tr>
  <tr><td>Programme description</td><td><asp:TextBox id="txtProgramDescription" runat="server" TextMode="MultiLine" /></td></tr>
  <tr><td>Provider URL</td><td><asp:TextBox id="txtUrlOfProvider" runat="server" />
    <asp:RegularExpressionValidator id="RegularExpressionValidator6" runat="server" ControlToValidate="txtUrlOfProvider" Display="Dynamic" ValidationExpression="https?://\S+" ErrorMessage="Enter a URL starting with http:// or https://." /></td></tr>
  <tr><td>Disclaimer</td><td><asp:TextBox id="txtDisclaimer" runat="server" TextMode="MultiLine" /></td></tr>
  <tr><td></td><td><asp:Button id="btnUpdate" runat="server" /> <asp:Label id="lblException" runat="server" /></td></tr>
</table>
