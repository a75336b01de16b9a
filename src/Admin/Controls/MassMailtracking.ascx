<%@ Control Language="C#" AutoEventWireup="true" Inherits="Admin.Controls.MassMailtracking" %>
<%@ Register TagPrefix="igsch" Namespace="Infragistics.WebUI.WebSchedule" Assembly="Infragistics.WebUI" %>
<p><asp:Label id="lblcompanyName" runat="server" /></p>
<table>
<tr><td>From</td><td><igsch:WebDateChooser id="datefromcontrol" runat="server" /></td>
<td>To</td><td><igsch:WebDateChooser id="datetocontrol" runat="server" /></td>
<td><asp:Button id="Export" runat="server" Text="Export" OnClick="Export_Click" /></td></tr>
</table>
<asp:GridView id="massmailDataGrid" runat="server" AllowPaging="true" PageSize="20" OnPageIndexChanging="massmailDataGrid_PageIndexChanging" OnRowCreated="massmailDataGrid_OnRowCreated" />
<asp:Label id="lblSortBy" runat="server" />
<asp:HiddenField id="HiddenField1" runat="server" />
<asp:HiddenField id="HiddenField2" runat="server" />
