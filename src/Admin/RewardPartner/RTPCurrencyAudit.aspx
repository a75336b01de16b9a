<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.RewardPartner.RTPCurrencyAudit" %>
<html>
<head><title>Rate changes</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="dgdAudit" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn HeaderText="Currency" DataField="CurrencyName" />
    <asp:BoundColumn HeaderText="Rate" DataField="Rate" />
    <asp:BoundColumn HeaderText="Changed" DataField="ModifiedDate" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
  </Columns>
</asp:DataGrid>
<asp:LinkButton id="LinkButton1" runat="server" PostBackUrl="CurrencyConversion.aspx" Text="Back to currencies" />
</form>
</body>
</html>
