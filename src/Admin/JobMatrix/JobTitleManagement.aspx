<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.JobTitleManagement" %>
<html>
<head><title>Matrix job titles</title></head>
<body>
<form runat="server">
<h3>Matrix job titles</h3>
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
<asp:Label id="errorMessage" runat="server" ForeColor="Red" />
<p>Title <asp:TextBox id="jobTitleName" runat="server" /> <asp:Button id="btnFindJobTitle" runat="server" Text="Find" CausesValidation="false" /></p>
<asp:DataGrid id="existingJobTitle" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" DataKeyField="Sid">
  <Columns>
    <asp:BoundColumn DataField="Description" HeaderText="Job title" />
    <asp:TemplateColumn>
      <ItemTemplate><asp:LinkButton id="EditButton" runat="server" CommandName="Edit" CausesValidation="false" Text="Rename" /></ItemTemplate>
      <EditItemTemplate><asp:LinkButton id="UpdateButton" runat="server" CommandName="Update" CausesValidation="false" Text="Save" /> <asp:LinkButton id="CancelButton" runat="server" CommandName="Cancel" CausesValidation="false" Text="Cancel" /></EditItemTemplate>
    </asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton id="DeleteButton" runat="server" CommandName="Delete" CausesValidation="false" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<p>New title <asp:TextBox id="newJobTitle" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="newJobTitle" Display="None" ErrorMessage="Enter the new title." />
<asp:Button id="btnAddNew" runat="server" Text="Add" /></p>
</form>
</body>
</html>
