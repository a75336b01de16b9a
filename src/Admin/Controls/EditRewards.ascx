<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.EditRewards" %>
<table>
  <tr><td>Id</td><td><asp:Label id="lblPositionID" runat="server" /></td></tr>
  <tr><td>Position</td><td><asp:Label id="lblPositionName" runat="server" /></td></tr>
  <tr><td>Company</td><td><asp:Label id="lblCompanyName" runat="server" /></td></tr>
  <tr><td>Submitter</td><td><asp:Label id="lblSubmitter" runat="server" /></td></tr>
  <tr><td>Status</td><td><asp:Label id="lblStatus" runat="server" /></td></tr>
  <tr><td>Posted</td><td><asp:Label id="lblPostingDate" runat="server" /></td></tr>
  <tr><td>Job reward</td><td><asp:TextBox id="txtJobReward" runat="server" />
    <asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtJobReward" Display="Dynamic" ValidationExpression="\d+(\.\d{1,2})?" ErrorMessage="Enter an amount, such as 250 or 99.50." /></td></tr>
</table>
<div id="saveOption" runat="server">
  <asp:RadioButton id="rdoNoCalculate" runat="server" GroupName="calculate" Checked="True" Text="Keep this amount" />
  <asp:RadioButton id="rdoCalculate" runat="server" GroupName="calculate" Text="Calculate the reward" />
</div>
<asp:Button id="btnSave" runat="server" Text="Save" />
