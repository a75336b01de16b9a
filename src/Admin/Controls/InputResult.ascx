<%@ Control Language="C#" AutoEventWireup="true" Inherits="Admin.Controls.InputResult" %>
<table>
  <tr><td>Management function</td><td><asp:Label id="lblMgmFunction" runat="server" /></td><td>Industry</td><td><asp:Label id="lblIndustry" runat="server" /></td></tr>
  <tr><td>Level</td><td><asp:Label id="lblLevel" runat="server" /></td><td>Business function</td><td><asp:Label id="lblBusinessFunc" runat="server" /></td></tr>
  <tr><td>Common matrix</td><td><asp:Label id="lblCommonMatrixID" runat="server" /></td><td>Special matrix</td><td><asp:Label id="lblSpecialMatrixID" runat="server" /></td></tr>
</table>
<asp:DataGrid id="InputResultGrid" runat="server" AutoGenerateColumns="false" OnPageIndexChanged="InputResultGrid_PageIndexChanged">
  <Columns>
    <asp:TemplateColumn>
      <ItemTemplate><asp:LinkButton id="lnkEdit" runat="server" OnCommand="lnkEdit_Comand" CommandArgument='<%# Eval("MatrixJALROFENSid") + "," + Eval("Kind").ToString().Substring(0, 1) %>' Text="Edit" /></ItemTemplate>
    </asp:TemplateColumn>
    <asp:BoundColumn DataField="MatrixDataSetSid" HeaderText="Data set" />
    <asp:BoundColumn DataField="Kind" HeaderText="Kind" />
    <asp:BoundColumn DataField="Description" HeaderText="Text" />
  </Columns>
</asp:DataGrid>
<asp:Button id="btnReturn" runat="server" Text="Return" OnClick="btnReturn_Click" />
