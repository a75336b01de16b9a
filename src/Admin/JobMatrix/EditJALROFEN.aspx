<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.JobMatrix.EditJALROFEN" %>
<%@ Register TagPrefix="uc" TagName="TempJobMatrixInfo" Src="~/Controls/TempJobMatrixInfo.ascx" %>
<html>
<head><title>Matrix entry</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<uc:TempJobMatrixInfo id="TempJobMatrixInfo1" runat="server" />
<table>
  <tr id="msgPart" runat="server" visible="false"><td colspan="2">The entry is no longer in the data set.</td></tr>
  <tr><td>Matrix</td><td><asp:Label id="lblMatrixType" runat="server" /> <asp:Label id="lblDataID" runat="server" /> <asp:Label id="lblgrwKind" runat="server" /></td></tr>
  <tr><td>Text</td><td><asp:TextBox id="jalrofenDescription" runat="server" Columns="60" />
    <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="jalrofenDescription" Display="Dynamic" ErrorMessage="Enter the text." /></td></tr>
  <tr><td>Active</td><td><asp:CheckBox id="chkActive" runat="server" Enabled="false" /></td></tr>
  <tr><td>Displayed</td><td><asp:CheckBox id="chkDisplay" runat="server" /></td></tr>
  <tr><td>Show in special</td><td><asp:CheckBox id="chkShowSpecial" runat="server" /></td></tr>
  <tr><td>Sub-category</td><td><span id="noSubCategoery" runat="server">none</span><asp:DropDownList id="dpdSubCategory" runat="server" />
    <asp:CustomValidator id="CustomValidator1" runat="server" Display="Dynamic" ErrorMessage="Choose a sub-category." OnServerValidate="CustomValidator1_ServerValidate" /></td></tr>
  <tr><td>Created</td><td><asp:Label id="lblCreatedBy" runat="server" /> <asp:Label id="lblCreatedDate" runat="server" /></td></tr>
  <tr><td>Updated</td><td><asp:Label id="lblUpdatedBy" runat="server" /> <asp:Label id="lblUpdatedDate" runat="server" /></td></tr>
</table>
<asp:Label id="lblError" runat="server" ForeColor="Red" />
<p><asp:Button id="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button id="btnRemoveMapping" runat="server" Text="Remove from the data set" OnClick="btnRemoveMappings_Clicked" CausesValidation="false" />
<asp:Button id="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" /></p>
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
