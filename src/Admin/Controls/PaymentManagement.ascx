<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.PaymentManagement" %>
<asp:DataGrid id="PaymentDataGrid" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateColumn HeaderText="Delete"><ItemTemplate><asp:CheckBox id="isDeleted" runat="server" /><asp:Label id="postingStatusSid" runat="server" Visible="false" Text='<%# Eval("postingStatusSid") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="name" HeaderText="Company" /><asp:BoundColumn DataField="planPurchase" HeaderText="Postings" />
<asp:BoundColumn DataField="userName" HeaderText="Recorded by" /><asp:BoundColumn DataField="createdDate" HeaderText="Date" />
</Columns>
</asp:DataGrid>
