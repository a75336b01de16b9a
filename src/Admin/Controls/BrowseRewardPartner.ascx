<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.BrowseRewardPartner" %>
<h3><asp:Label id="BrowseLable" runat="server" Text="Reward partners" /></h3>
<table>
  <tr>
    <td><asp:DropDownList id="FilterColumnsList" runat="server" /></td>
    <td><asp:DropDownList id="FilterOperaterList" runat="server">
      <asp:ListItem Value="0">--</asp:ListItem>
      <asp:ListItem Value=" Like ">like</asp:ListItem>
      <asp:ListItem Value="=">=</asp:ListItem>
    </asp:DropDownList></td>
    <td><asp:TextBox id="FilterStrTextBox" runat="server" /></td>
    <td><asp:Button id="FilterButton" runat="server" Text="Filter" />
      <asp:ImageButton id="ModifyImageButton" runat="server" Visible="false" />
      <asp:ImageButton id="DeleteImageButton" runat="server" Visible="false" /></td>
  </tr>
</table>
<asp:DataGrid id="BrowseRewardPartnerDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanged="Page_Grid">
  <PagerStyle Mode="NumericPages" />
  <Columns>
    <asp:TemplateColumn HeaderText="Sid"><ItemTemplate><asp:Label id="companySid" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Sid") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:HyperLinkColumn HeaderText="Partner" DataTextField="providerName" DataNavigateUrlField="Sid" DataNavigateUrlFormatString="~/RewardPartner/RewardPartnerBrowse.aspx?RSid={0}" />
    <asp:TemplateColumn HeaderText="Deleted"><ItemTemplate><asp:CheckBox id="isDeleted" runat="server" Checked='<%# DataBinder.Eval(Container.DataItem, "isDeleted") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate>
      <asp:LinkButton runat="server" Text="Edit" OnClick="UpdateCompany" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "Sid") %>' />
      <asp:LinkButton runat="server" Text="Logos" OnClick="ImageUpload" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "Sid") + "," + DataBinder.Eval(Container.DataItem, "providerName") %>' />
      <asp:LinkButton runat="server" Text="Users" OnClick="BrowseUser" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "Sid") + ";" + DataBinder.Eval(Container.DataItem, "providerName") %>' />
    </ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
