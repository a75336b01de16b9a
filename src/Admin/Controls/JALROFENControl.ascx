<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JALROFENControl" %>
<asp:DataGrid id="JALROFENDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
  <Columns>
    <asp:TemplateColumn HeaderText="Id">
      <ItemTemplate><a href='<%# PageName + "?ID=" + Eval("ID") + "&amp;displayCode=" + (DisplayCode > 0 ? DisplayCode : Container.DataItem is Brilabex.Admin.Biz.Entity.JobGoal ? 1 : Container.DataItem is Brilabex.Admin.Biz.Entity.JobResponsibility ? 2 : 3) %>'><%# Eval("ID") %></a></ItemTemplate>
    </asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Id" Visible="false">
      <ItemTemplate><asp:CheckBox id="checkBoxSid" runat="server" Text='<%# Eval("ID") %>' /></ItemTemplate>
    </asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Kind" Visible="false">
      <ItemTemplate><%# new string[] { "", "Goal", "Responsibility", "Winning attribute" }[(Container.DataItem is Brilabex.Admin.Biz.Entity.JobGoal ? 1 : Container.DataItem is Brilabex.Admin.Biz.Entity.JobResponsibility ? 2 : 3)] %></ItemTemplate>
    </asp:TemplateColumn>
    <asp:BoundColumn DataField="Name" HeaderText="Text" />
    <asp:BoundColumn DataField="IsDisplayed" HeaderText="Displayed" />
  </Columns>
</asp:DataGrid>
