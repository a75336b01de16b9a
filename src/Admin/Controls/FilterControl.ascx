<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.FilterControl" %>
<asp:Panel id="panelFilter" runat="server">
Filter <asp:DropDownList id="filterColumnsList" runat="server" />
<asp:DropDownList id="filterOperaterList" runat="server">
  <asp:ListItem Value="0">operator</asp:ListItem>
  <asp:ListItem Value=" = ">is</asp:ListItem>
  <asp:ListItem Value=" &lt; ">less than</asp:ListItem>
  <asp:ListItem Value=" &gt; ">more than</asp:ListItem>
  <asp:ListItem Value=" &lt;&gt; ">is not</asp:ListItem>
  <asp:ListItem Value=" Like ">contains</asp:ListItem>
  <asp:ListItem Value=" Any ">any word of</asp:ListItem>
</asp:DropDownList>
<asp:TextBox id="filterStrTextBox" runat="server" />
<input type="submit" id="filterButton" runat="server" value="Filter" />
<input type="submit" id="resetButton" runat="server" value="Reset" />
<asp:Label id="errorMessage" runat="server" ForeColor="Red" />
</asp:Panel>
