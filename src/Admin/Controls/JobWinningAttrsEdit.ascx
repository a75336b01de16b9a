<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobWinningAttrsEdit" %>
<h3><asp:Label id="lblTitle" runat="server" /> winning attribute</h3>
<table id="frmJobTitleEdit" runat="server">
  <tr>
    <td>Winning attribute</td>
    <td><asp:TextBox id="txtName" runat="server" />
      <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="Enter the winning attribute." /></td>
  </tr>
  <tr><td>Category</td><td><asp:DropDownList id="ddlCategory" runat="server" /></td></tr>
  <tr><td>Displayed</td><td><asp:CheckBox id="chkDisplay" runat="server" /></td></tr>
  <tr>
    <td></td>
    <td><asp:Button id="btnSubmit" runat="server" Text="Save" /> <asp:Button id="btnCancel" runat="server" Text="Cancel" CausesValidation="false" /></td>
  </tr>
</table>
