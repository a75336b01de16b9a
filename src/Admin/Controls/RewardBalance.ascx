<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.RewardBalance" %>
<asp:DataGrid id="dgRewardBalance" runat="server" AutoGenerateColumns="false" CellPadding="3">
<Columns>
<asp:BoundColumn HeaderText="Job ID" DataField="PositionSid" />
<asp:BoundColumn HeaderText="Job" DataField="PositionName" />
<asp:BoundColumn HeaderText="Reward" DataField="Reward" DataFormatString="{0:0.00}" />
</Columns>
</asp:DataGrid>
