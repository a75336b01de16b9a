<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobPostingReport" %>
<asp:PlaceHolder id="plhFilter" runat="server">
<table>
  <tr>
    <td><asp:DropDownList id="FilterColumnsList" runat="server" /></td>
    <td><asp:DropDownList id="FilterOperaterList" runat="server">
      <asp:ListItem Value=" = " Text="=" />
      <asp:ListItem Value=" &lt;&gt; " Text="&lt;&gt;" />
      <asp:ListItem Value=" &gt; " Text="&gt;" />
      <asp:ListItem Value=" &lt; " Text="&lt;" />
      <asp:ListItem Value=" Like " Text="contains" />
    </asp:DropDownList></td>
    <td><asp:TextBox id="FilterStrTextBox" runat="server" /></td>
    <td><asp:Button id="FilterButton" runat="server" Text="Filter" /></td>
  </tr>
</table>
</asp:PlaceHolder>
<asp:Label id="lblNoFound" runat="server" />
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" AllowSorting="True" CellPadding="3">
  <PagerStyle Mode="NumericPages" />
  <Columns>
    <asp:BoundColumn DataField="sid" HeaderText="Id" SortExpression="sid" />
    <asp:BoundColumn DataField="creationDate" HeaderText="Posted" SortExpression="creationDate" DataFormatString="{0:yyyy-MM-dd}" />
    <asp:BoundColumn DataField="jobTitle" HeaderText="Job title" SortExpression="jobTitle" />
    <asp:BoundColumn DataField="companyName" HeaderText="Company" SortExpression="companyName" />
    <asp:BoundColumn DataField="submitter" HeaderText="Submitter" SortExpression="submitter" />
    <asp:BoundColumn DataField="jobPoints" HeaderText="Job points" SortExpression="jobPoints" />
    <asp:BoundColumn DataField="status" HeaderText="Status" SortExpression="status" />
    <asp:BoundColumn DataField="companySid" HeaderText="Company id" />
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton runat="server" CommandName="CandidateRequirement" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "sid") %>' Text="Requirements" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton runat="server" CommandName="ViewSummary" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "sid") %>' Text="Summary" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton runat="server" CommandName="JobSummary" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "sid") %>' Text="Details" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton runat="server" CommandName="JobReward" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "sid") %>' Text="Reward" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton runat="server" CommandName="Applicants" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "sid") %>' Text="Applicants" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="closedDate" HeaderText="Closed" SortExpression="closedDate" DataFormatString="{0:yyyy-MM-dd}" />
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton runat="server" CommandName="ShortList" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "sid") %>' Text="Short list" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton runat="server" CommandName="LongList" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "sid") %>' Text="Long list" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
