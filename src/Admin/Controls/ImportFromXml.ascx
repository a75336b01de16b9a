<%@ Control Language="C#" AutoEventWireup="true" Inherits="Admin.Controls.ImportFromXml" %>
<p><asp:FileUpload id="FileUpload1" runat="server" /> <asp:Button id="upload" runat="server" Text="Upload" OnClick="upload_Click" /></p>
<asp:DataGrid id="grdImportFromXml" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnPageIndexChanged="grdImportFromXml_PageIndexChanged" OnItemDataBound="grdImportFromXml_ItemDataBound" OnItemCommand="grdImportFromXml_ItemCommand">
  <Columns>
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox id="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="filename" HeaderText="File" />
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton id="DeleteButton" runat="server" CommandName="Delete" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Button id="btnImport" runat="server" Text="Import" OnClick="btnImport_ButtonClick" />
<asp:Label id="lblMessage" runat="server" />
