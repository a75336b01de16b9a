<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.MatrixComboRpt" %>
<asp:DataGrid id="dgMatrixCombo" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:BoundColumn DataField="grwkind" HeaderText="Kind" />
<asp:BoundColumn DataField="sid" HeaderText="Data set" />
<asp:BoundColumn DataField="description" HeaderText="Description" />
<asp:BoundColumn DataField="managementFunction" HeaderText="Management function" />
<asp:BoundColumn DataField="levelOfPosition" HeaderText="Level" />
<asp:BoundColumn DataField="businessFunction" HeaderText="Business function" />
<asp:BoundColumn DataField="industry" HeaderText="Industry" />
</Columns>
</asp:DataGrid>
