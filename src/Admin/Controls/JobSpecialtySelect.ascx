<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobSpecialtySelect" %>
<table>
  <tr>
    <td><asp:Label id="lblJobSpecialtySelect" runat="server" Text="Functional specialty" /></td>
    <td><asp:DropDownList id="ddlJobSpecialtySelect" runat="server" /></td>
  </tr>
  <tr>
    <td>Keywords</td>
    <td><asp:TextBox id="txtKeyWords" runat="server" /> <asp:Button id="btnGo" runat="server" Text="Go" /></td>
  </tr>
</table>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanged="DataGrid1_Page">
  <PagerStyle Mode="NumericPages" />
  <Columns>
    <asp:BoundColumn DataField="Name" HeaderText="Job title" />
    <asp:TemplateColumn>
      <ItemTemplate>
        <asp:LinkButton runat="server" CommandName="Edit" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "ID") %>' Text="Edit" />
        <asp:LinkButton runat="server" CommandName="Remove" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "ID") %>' Text="Remove" />
        <asp:LinkButton runat="server" CommandName="Spec" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "ID") %>' Text="Spec" />
        <asp:LinkButton runat="server" CommandName="Mapping" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "ID") %>' Text="Mapping" />
      </ItemTemplate>
    </asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Label id="lblNoFound" runat="server" />
<asp:Button id="cmdPrev" runat="server" Text="Previous" Visible="false" />
<asp:Label id="lblCurrentPage" runat="server" Visible="false" />
<asp:Button id="cmdNext" runat="server" Text="Next" Visible="false" />
<p><asp:Button id="btnAddNew" runat="server" Text="Add New" /></p>
