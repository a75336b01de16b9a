<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobApplicants" %>
<h3>Applicants of posting <asp:Label id="lblJobPositionSid" runat="server" />: <asp:Label id="lblJobPositionName" runat="server" /></h3>
<p>Applicants: <asp:Label id="lblPositionCounts" runat="server" /></p>
<asp:DropDownList id="cmdSearchOptions" runat="server" />
<asp:Button id="btnSearch" runat="server" Text="Search" />
<asp:Button id="btnSaveAsShortList" runat="server" Text="Save as short list" />
<asp:DataGrid id="dgLongList" runat="server" AutoGenerateColumns="False" CellPadding="3">
  <Columns>
    <asp:BoundColumn DataField="Rank" HeaderText="Rank" />
    <asp:BoundColumn DataField="CandidateSid" HeaderText="Candidate" />
    <asp:BoundColumn DataField="SearchResult" HeaderText="Match %" />
    <asp:BoundColumn DataField="CandidateSid" Visible="False" />
  </Columns>
</asp:DataGrid>
