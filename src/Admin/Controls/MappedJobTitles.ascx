<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.MappedJobTitles" %>
<p>Free-form titles mapped to <asp:Label id="masterJobTitle" runat="server" /> (<asp:Label id="masterJobID" runat="server" />)</p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true">
  <PagerStyle Mode="NumericPages" />
  <Columns>
    <asp:BoundColumn DataField="Name" HeaderText="Free-form title" />
  </Columns>
</asp:DataGrid>
<asp:Label id="noFound" runat="server" />
<asp:Button id="cmdPrev" runat="server" Text="Previous" Visible="false" />
<asp:Label id="lblCurrentPage" runat="server" Visible="false" />
<asp:Button id="cmdNext" runat="server" Text="Next" Visible="false" />
<asp:Button id="btnAddNew" runat="server" Text="Add New" Visible="false" />
