<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.BrowseFFGRW" %>
<html>
<head><title>Free-form entries</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<h3>Free-form entries: <asp:Label id="count" runat="server" /></h3>
<input type="hidden" id="needrefresh" runat="server" />
<asp:DataGrid id="matrixDataSetDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
  <Columns>
    <asp:BoundColumn DataField="name" HeaderText="Kind" />
    <asp:BoundColumn DataField="entries" HeaderText="Entries" />
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton id="lnkSubmit" runat="server" OnCommand="lnkSubmit_Comand" CommandArgument='<%# Eval("type") %>' Text="Compare" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
