<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobTitleEdit" %>
<h3><asp:Label id="lblTitle" runat="server" /> job title</h3>
<table id="frmJobTitleEdit" runat="server">
  <tr>
    <td>Job title</td>
    <td><asp:TextBox id="txtName" runat="server" />
      <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="Enter the job title." /></td>
  </tr>
  <tr>
    <td>Functional specialty</td>
    <td><asp:DropDownList id="ddlJobSpecialtySelect" runat="server" /></td>
  </tr>
  <tr>
    <td></td>
    <td><asp:Button id="btnSubmit" runat="server" /> <asp:Button id="btnCancel" runat="server" Text="Cancel" CausesValidation="false" /></td>
  </tr>
</table>
