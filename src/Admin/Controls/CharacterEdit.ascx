<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.CharacterEdit" %>
<h3><asp:Label id="lblTitle" runat="server" /> character</h3>
<table id="table1" runat="server">
  <tr>
    <td>Character</td>
    <td><asp:TextBox id="txtName" runat="server" />
      <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="Enter the character." /></td>
  </tr>
  <tr><td>Category</td><td><asp:DropDownList id="ddlCategory" runat="server" /></td></tr>
  <tr><td>Displayed</td><td><asp:CheckBox id="chkDisplay" runat="server" /></td></tr>
  <tr>
    <td></td>
    <td><asp:Button id="btnSubmit" runat="server" Text="Save" /> <asp:Button id="btnCancel" runat="server" Text="Cancel" CausesValidation="false" /></td>
  </tr>
</table>
<asp:Label id="message" runat="server" Visible="false" Text="A character with this name already exists." />
