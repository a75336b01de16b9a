<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobTitleMappingEdit" %>
<table>
  <tr><td>Free-form title</td><td><asp:Label id="txtFreeFormJobTitle" runat="server" /></td></tr>
  <tr><td>Mapped to</td><td><asp:Label id="txtCurrentMapped" runat="server" /></td></tr>
  <tr>
    <td><asp:Label id="lblJobSpecialtySelect" runat="server" Text="Functional specialty" /></td>
    <td><asp:DropDownList id="ddlJobSpecialtySelect" runat="server" /></td>
  </tr>
  <tr>
    <td>Keywords</td>
    <td><asp:TextBox id="txtKeyWords" runat="server" /> <asp:Button id="btnGo" runat="server" Text="Go" /></td>
  </tr>
</table>
<p>Choose the master title:</p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanged="DataGrid1_Page">
  <PagerStyle Mode="NumericPages" />
  <Columns>
    <asp:BoundColumn DataField="Name" HeaderText="Job title" />
    <asp:TemplateColumn>
      <ItemTemplate>
        <asp:LinkButton runat="server" CommandName="Edit" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "ID") %>' Text="Map" />
      </ItemTemplate>
    </asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Label id="lblNoFound" runat="server" />
<asp:Button id="cmdPrev" runat="server" Text="Previous" Visible="false" />
<asp:Label id="lblCurrentPage" runat="server" Visible="false" />
<asp:Button id="cmdNext" runat="server" Text="Next" Visible="false" />
<p><asp:Button id="btnBack" runat="server" Text="Back" /></p>
