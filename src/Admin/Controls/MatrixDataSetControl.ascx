<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.MatrixDataSetControl" %>
<asp:Panel id="panelFilter" runat="server" Visible="false">
<asp:DropDownList id="filterColumnsList" runat="server" /> <asp:DropDownList id="filterOperaterList" runat="server" />
<asp:TextBox id="filterStrTextBox" runat="server" /> <asp:Button id="FilterButton" runat="server" Text="Filter" />
</asp:Panel>
<asp:DataGrid id="matrixDataSetDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
  <Columns>
    <asp:BoundColumn DataField="Sid" HeaderText="Data set" />
    <asp:BoundColumn DataField="Sid" HeaderText="Sid" />
    <asp:BoundColumn DataField="Description" HeaderText="Description" />
    <asp:BoundColumn DataField="Classification" HeaderText="Classification" />
    <asp:BoundColumn DataField="ManagementFunction" HeaderText="Management function" />
    <asp:BoundColumn DataField="LevelOfPosition" HeaderText="Level" />
    <asp:BoundColumn DataField="BusinessFunction" HeaderText="Business function" />
    <asp:BoundColumn DataField="Industry" HeaderText="Industry" />
    <asp:BoundColumn DataField="IsActive" HeaderText="Active" />
    <asp:BoundColumn DataField="CreatedDate" HeaderText="Created" DataFormatString="{0:yyyy-MM-dd}" />
    <asp:TemplateColumn HeaderText="Add or create">
      <ItemTemplate>
        <a href='RetrieveMasterJALROFEN.aspx?ID=<%# Eval("Sid") %>&amp;displayCode=1'>Goals</a>
        <a href='RetrieveMasterJALROFEN.aspx?ID=<%# Eval("Sid") %>&amp;displayCode=2'>Responsibilities</a>
        <a href='RetrieveMasterJALROFEN.aspx?ID=<%# Eval("Sid") %>&amp;displayCode=3'>Winning attributes</a>
      </ItemTemplate>
    </asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Add" Visible="false">
      <ItemTemplate>
        <a href='BrowseGoals.aspx?ID=<%# Eval("Sid") %>'>Goals</a>
        <a href='BrowseResponsibilities.aspx?ID=<%# Eval("Sid") %>'>Responsibilities</a>
        <a href='BrowseWinningAttributes.aspx?ID=<%# Eval("Sid") %>'>Winning attributes</a>
      </ItemTemplate>
    </asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
