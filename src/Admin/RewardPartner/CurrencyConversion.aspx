<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.RewardPartner.CurrencyConversion" %>
<html>
<head><title>Point currencies</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="dgdCurrency" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateColumn HeaderText="Sid"><ItemTemplate><asp:Label id="lblSid" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Sid") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Currency"><ItemTemplate><asp:Label id="currencyName" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "CurrencyName") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn HeaderText="Symbol" DataField="Symbol" />
    <asp:TemplateColumn HeaderText="Rate"><ItemTemplate><asp:TextBox id="txtRate" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Rate") %>' /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Button id="btnChangeCurrency" runat="server" Text="Save rates" />
<asp:Button id="btnAddCurrency" runat="server" Text="Add currency" />
<asp:Label id="lblMessage" runat="server" />
<p><a href="RTPCurrencyAudit.aspx">Rate changes</a></p>
</form>
</body>
</html>
