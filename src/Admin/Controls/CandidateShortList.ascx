<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.CandidateShortList" %>
<h3>Short list of posting <asp:Label id="lblJobPositionSid" runat="server" />: <asp:Label id="lblJobPositionName" runat="server" /></h3>
<p>Candidates: <asp:Label id="lblPositionCounts" runat="server" /></p>
<asp:DataGrid id="dgLongList" runat="server" AutoGenerateColumns="False" CellPadding="3">
  <Columns>
    <asp:BoundColumn DataField="Rank" HeaderText="Rank" />
    <asp:BoundColumn DataField="CandidateSid" HeaderText="Candidate" />
    <asp:BoundColumn DataField="SearchResult" HeaderText="Match %" />
    <asp:BoundColumn DataField="InvitationStatus" HeaderText="Invitation" />
    <asp:BoundColumn DataField="CandidateSid" Visible="False" />
  </Columns>
</asp:DataGrid>
<asp:Button id="btnOpenJobSpec" runat="server" Text="Open job spec" />
<asp:Button id="btnActivateList" runat="server" Text="Activate list" />
<asp:Button id="btnClear" runat="server" Text="Clear" />
