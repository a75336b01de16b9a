<%@ Control Language="C#" AutoEventWireup="true" Inherits="Admin.Controls.CopyMatrix" %>
<p>Management function <asp:Label id="lblMgmtFuncID" runat="server" />, industry <asp:Label id="lblIndustryID" runat="server" /></p>
<asp:DataGrid id="EntryDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnItemDataBound="EntryDataGrid_ItemDataBound" OnPageIndexChanged="EntryDataGrid_PageIndexChanged">
  <Columns>
    <asp:TemplateColumn HeaderText="Copy">
      <ItemTemplate><asp:CheckBox id="chkCopyed" runat="server" /><asp:Label id="MatrixSid" runat="server" Visible="false" Text='<%# Eval("MatrixSid") %>' /></ItemTemplate>
    </asp:TemplateColumn>
    <asp:BoundColumn DataField="Kind" HeaderText="Kind" />
    <asp:BoundColumn DataField="Description" HeaderText="Text" />
  </Columns>
</asp:DataGrid>
<p>Copy to:
<asp:CheckBox id="chkManagerial2" runat="server" Text="Managerial / Services" />
<asp:CheckBox id="chkManagerial1" runat="server" Text="Managerial / Manufacturing" />
<asp:CheckBox id="chkManagerial3" runat="server" Text="Managerial / Services &amp; Manufacturing" />
<asp:CheckBox id="chkSupport2" runat="server" Text="Support / Services" />
<asp:CheckBox id="chkSupport1" runat="server" Text="Support / Manufacturing" />
<asp:CheckBox id="chkSupport3" runat="server" Text="Support / Services &amp; Manufacturing" />
<asp:CheckBox id="CheckBox6" runat="server" Visible="false" /></p>
<asp:Button id="Button1" runat="server" Text="Copy" OnClick="btnSubmitMapping_Click" />
<asp:Label id="lblMessage" runat="server" />
