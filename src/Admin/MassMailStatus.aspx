<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.MassMail2" %>
<html>
<head id="Head1" runat="server"><title>Mail recipients</title></head>
<body>
<form id="form1" runat="server">
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Mail recipients</h3>
<table>
<tr><td>Status</td><td><asp:DropDownList id="ddlCustomerStatus" runat="server">
<asp:ListItem Value="">All</asp:ListItem>
<asp:ListItem Value="0">Sent</asp:ListItem>
<asp:ListItem Value="1">Clicked</asp:ListItem>
<asp:ListItem Value="2">Registered</asp:ListItem>
<asp:ListItem Value="3">NA</asp:ListItem>
</asp:DropDownList></td>
<td>User type</td><td><asp:DropDownList id="ddlUserType" runat="server">
<asp:ListItem Value="">All</asp:ListItem>
<asp:ListItem Value="1">Candidates</asp:ListItem>
<asp:ListItem Value="0">Companies</asp:ListItem>
</asp:DropDownList></td>
<td><asp:Button id="Button1" runat="server" Text="Search" OnClick="btnSearch_Click" /></td></tr>
</table>
<asp:GridView id="gvCustomer" runat="server" AutoGenerateColumns="false" OnRowEditing="gvCustomer_RowEditing">
<Columns>
<asp:ButtonField CommandName="Edit" Text="Set NA" />
<asp:BoundField DataField="sid" HeaderText="Sid" />
<asp:BoundField DataField="name" HeaderText="Name" />
<asp:BoundField DataField="emailAddress" HeaderText="E-mail" />
<asp:BoundField DataField="phoneNumber" HeaderText="Phone" />
<asp:BoundField DataField="status" HeaderText="Status" />
<asp:BoundField DataField="createtime" HeaderText="Sent" />
<asp:BoundField DataField="usertype" HeaderText="Type" />
<asp:BoundField DataField="emailsub" HeaderText="Mail" />
</Columns>
</asp:GridView>
<asp:LinkButton id="lbtnFirst" runat="server" CommandName="First" OnCommand="lbtnPage_Command" Text="First" />
<asp:LinkButton id="lbtnPrevious" runat="server" CommandName="Previous" OnCommand="lbtnPage_Command" Text="Previous" />
<asp:LinkButton id="lbtnNext" runat="server" CommandName="Next" OnCommand="lbtnPage_Command" Text="Next" />
<asp:LinkButton id="lbtnLast" runat="server" CommandName="Last" OnCommand="lbtnPage_Command" Text="Last" />
<asp:DropDownList id="dropPage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dropPage_SelectedIndexChanged" />
<asp:Label id="lblMessage" runat="server" />
<uc:Footer id="Footer1" runat="server" />
</form>
</body>
</html>
