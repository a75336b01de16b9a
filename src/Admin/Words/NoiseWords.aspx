<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Words.NoiseWords" %>
<html>
<head><title>Noise words</title></head>
<body>
<form id="form1" runat="server">
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Noise words</h3>
<asp:DataGrid id="noiseWordsDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:BoundColumn DataField="Description" HeaderText="Word" />
<asp:TemplateColumn>
<ItemTemplate>
<asp:LinkButton runat="server" CommandName="Edit" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "Sid") %>' Text="Edit" />
<asp:LinkButton runat="server" CommandName="Remove" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "Sid") %>' Text="Remove" />
</ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Button id="btnAdd" runat="server" Text="Add" />
<uc:Footer id="Footer1" runat="server" />
</form>
</body>
</html>
