<%@ Control Language="C#" AutoEventWireup="true" Inherits="Admin.Controls.ExportToXml" %>
<%@ Register TagPrefix="ig" Namespace="Infragistics.WebUI.WebSchedule" Assembly="Infragistics.WebUI" %>
<table>
  <tr><td>Kind</td><td><asp:DropDownList id="drpDataType" runat="server">
    <asp:ListItem Value="">All</asp:ListItem><asp:ListItem>Goals</asp:ListItem><asp:ListItem>Responsibilities</asp:ListItem><asp:ListItem>Winning Attributes</asp:ListItem>
  </asp:DropDownList></td></tr>
  <tr><td>Created by</td><td><asp:DropDownList id="drpCreateBy" runat="server"><asp:ListItem Value="">All</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>Created from</td><td><ig:WebDateChooser id="datefromcontrol" runat="server" /> to <ig:WebDateChooser id="datetocontrol" runat="server" /></td></tr>
  <tr><td>Exported</td><td><asp:DropDownList id="drpIsExported" runat="server">
    <asp:ListItem Value="">All</asp:ListItem><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem>
  </asp:DropDownList> <asp:Button id="btnSearch" runat="server" Text="Search" OnClick="btnSearch_ButtonClick" /></td></tr>
</table>
<asp:DataGrid id="grdExportToXml" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemDataBound="grdExportToXml_ItemDataBound" OnPageIndexChanged="grdExportToXml_PageIndexChanged">
  <Columns>
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox id="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="kind" HeaderText="Kind" />
    <asp:BoundColumn DataField="description" HeaderText="Text" />
    <asp:BoundColumn DataField="createdBy" HeaderText="Created by" />
    <asp:BoundColumn DataField="createdDate" HeaderText="Created" DataFormatString="{0:MMM dd, yyyy}" />
    <asp:TemplateColumn HeaderText="Updated"><ItemTemplate><%# FormatUpdatedDate(Eval("updatedDate").ToString()) %></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Exported"><ItemTemplate><asp:Label id="hasExported" runat="server" Text='<%# Eval("hasExported") %>' /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Button id="btnExport" runat="server" Text="Export" OnClick="btnExport_ButtonClick" />
<asp:Label id="lblMessage" runat="server" />
