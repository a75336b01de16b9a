<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.FilterControl" %>
<asp:Panel id="panelFilter" runat="server">
Filter <asp:DropDownList id="filterColumnsList" runat="server" />
<asp:DropDownList id="filterOperaterList" runat="server">
  <asp:ListItem Value="0">operator</asp:ListItem>
  <asp:ListItem Value=" = ">=</asp:ListItem>
  <asp:ListItem Value=" &lt; ">&lt;</asp:ListItem>
  <asp:ListItem Value=" &gt; ">&gt;</asp:ListItem>
  <asp:ListItem Value=" &lt;&gt; ">&lt;&gt;</asp:ListItem>
  <asp:ListItem Value=" Like ">Like</asp:ListItem>
  <asp:ListItem Value=" Any ">Any</asp:ListItem>
</asp:DropDownList>
<asp:TextBox id="filterStrTextBox" runat="server" />
<input type="submit" id="filterButton" runat="server" value="Filter" />
<input type="submit" id="resetButton" runat="server" value="Reset" />
<asp:Label id="errorMessage" runat="server" ForeColor="Red" />
</asp:Panel>
