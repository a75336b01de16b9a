<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Excel.BrowseExcelDocument" %>
<html>
<head><title>Excel data dictionary</title></head>
<body>
<form runat="server" enctype="multipart/form-data">
<h3>Excel data dictionary</h3>
<table>
<tr><td>Workbook</td><td><input id="filePathAndName" type="file" runat="server" /> <asp:TextBox id="filePath" runat="server" Visible="false" />
<asp:Button id="go" runat="server" Text="Go" /> <asp:Button id="upload" runat="server" Text="Upload" /> <asp:Button id="copy" runat="server" Text="Copy" Visible="false" /></td></tr>
<tr><td><asp:Label id="Label1" runat="server" Text="Management function" /></td><td><asp:TextBox id="managementFunction" runat="server" /> <asp:DropDownList id="managementFunctionList" runat="server" /></td></tr>
<tr><td><asp:Label id="Label2" runat="server" Text="Level of position" /></td><td><asp:TextBox id="levelOfPosition" runat="server" /> <asp:DropDownList id="levelofPositionList" runat="server" /></td></tr>
</table>
<asp:CustomValidator id="CustomValidator1" runat="server" Display="None" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
<asp:Panel id="Panel1" runat="server"><b>Goals</b><asp:DataGrid id="dataGridGoals" runat="server" /></asp:Panel>
<asp:Panel id="Panel2" runat="server"><b>Responsibilities</b><asp:DataGrid id="datagridResp" runat="server" /></asp:Panel>
<asp:Panel id="Panel3" runat="server"><b>Winning attributes</b><asp:DataGrid id="dataWinnAttrib" runat="server" /></asp:Panel>
<asp:DataGrid id="dataGrid" runat="server" />
</form>
</body>
</html>
