<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.CandidateAppliedJobHistory" %>
<asp:Label id="noFound" runat="server" Text="The candidate has not applied to any job." Visible="false" />
<asp:Panel id="pnlAppliedJob" runat="server">
<p>Sorted by: <asp:Label id="lblSortBy" runat="server" /></p>
<asp:DataGrid id="browseCandidateDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" OnSortCommand="Sort_Grid" OnPageIndexChanged="Page_Grid" CellPadding="3">
<PagerStyle Mode="NumericPages" />
<Columns>
<asp:BoundColumn HeaderText="Applied" DataField="AppliedDate" SortExpression="AppliedDate" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundColumn HeaderText="Job ID" DataField="PositionSid" SortExpression="PositionSid" />
<asp:HyperLinkColumn HeaderText="Job" DataTextField="PositionName" SortExpression="PositionName" />
</Columns>
</asp:DataGrid>
</asp:Panel>
