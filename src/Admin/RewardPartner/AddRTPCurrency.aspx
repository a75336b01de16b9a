<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.RewardPartner.AddRTPCurrency" %>
<html>
<head><title>Add point currency</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" method="post" runat="server">
<table>
  <tr><td>Name</td><td><asp:TextBox id="txtCurrencyName" runat="server" />
    <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtCurrencyName" Display="Dynamic" ErrorMessage="Enter the name." /></td></tr>
  <tr><td>Symbol</td><td><asp:TextBox id="txtSymbol" runat="server" />
    <asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtSymbol" Display="Dynamic" ErrorMessage="Enter the symbol." /></td></tr>
  <tr><td>Rate</td><td><asp:TextBox id="txtRate" runat="server" />
    <asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtRate" Display="Dynamic" ErrorMessage="Enter the rate." />
    <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtRate" Display="Dynamic" ValidationExpression="\d+(\.\d+)?" ErrorMessage="Enter the rate as a number." /></td></tr>
  <tr><td></td><td><asp:Button id="btnSave" runat="server" Text="Save" /> <asp:Label id="lblMessage" runat="server" /></td></tr>
</table>
<asp:LinkButton id="LinkButton1" runat="server" CausesValidation="false" PostBackUrl="CurrencyConversion.aspx" Text="Back to currencies" />
</form>
</body>
</html>
