<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.JobTitleMapMatrix" %>
<html>
<head><title>Job title mapping</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<h3>Job titles by management function and level</h3>
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
<asp:Label id="errorMessage" runat="server" ForeColor="Red" />
<p>Title <asp:TextBox id="jobTitleName" runat="server" /> <asp:Button id="btnFindRelationship" runat="server" Text="Find" CausesValidation="false" /></p>
<asp:DataGrid id="existingRelationship" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" DataKeyField="sid">
  <Columns>
    <asp:BoundColumn DataField="JobTitleName" HeaderText="Job title" ReadOnly="true" />
    <asp:TemplateColumn HeaderText="Management function">
      <ItemTemplate><%# Eval("JobFunction") %></ItemTemplate>
      <EditItemTemplate><asp:DropDownList id="JobFunctionList1" runat="server" DataTextFormatString='<%# Eval("jobFunctionSid") %>' /></EditItemTemplate>
    </asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Level">
      <ItemTemplate><%# Eval("LevelOfPosition") %></ItemTemplate>
      <EditItemTemplate><asp:DropDownList id="LevelofPositionList1" runat="server" DataTextFormatString='<%# Eval("levelSid") %>' /></EditItemTemplate>
    </asp:TemplateColumn>
    <asp:BoundColumn DataField="jobTitleSid" HeaderText="Title id" ReadOnly="true" />
    <asp:TemplateColumn>
      <ItemTemplate><asp:LinkButton id="EditButton" runat="server" CommandName="Edit" CausesValidation="false" Text="Edit" /></ItemTemplate>
      <EditItemTemplate><asp:LinkButton id="UpdateButton" runat="server" CommandName="Update" CausesValidation="false" Text="Save" /> <asp:LinkButton id="CancelButton" runat="server" CommandName="Cancel" CausesValidation="false" Text="Cancel" /></EditItemTemplate>
    </asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton id="DeleteButton" runat="server" CommandName="Delete" CausesValidation="false" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<table>
  <tr><td>Job title</td><td><asp:DropDownList id="JobTitleList" runat="server" /> or new <asp:TextBox id="newJobTitle" runat="server" /></td></tr>
  <tr><td>Management function</td><td><asp:DropDownList id="JobFunctionList" runat="server" /></td></tr>
  <tr><td>Level of position</td><td><asp:DropDownList id="LevelofPositionList" runat="server" /></td></tr>
</table>
<asp:CustomValidator id="CustomValidator1" runat="server" Display="None" />
<asp:CustomValidator id="CustomValidator2" runat="server" Display="None" />
<asp:CustomValidator id="CustomValidator3" runat="server" Display="None" />
<asp:CustomValidator id="CustomValidator4" runat="server" Display="None" />
<asp:Button id="btnAddNew" runat="server" Text="Add" />
</form>
</body>
</html>
