<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.MassMail1" %>
<html>
<head><title>Mass mail</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Mass mail</h3>
<table>
<tr><td>Contact list (<a href="EmailFormat.aspx">format</a>)</td><td><asp:FileUpload id="FileUpload1" runat="server" /> <asp:CheckBox id="cbIsExcel2007" runat="server" Text="Excel 2007" /></td></tr>
<tr><td>Send to</td><td><asp:RadioButtonList id="rbUserType" runat="server" AutoPostBack="true" RepeatDirection="Horizontal">
<asp:ListItem Value="0" Selected="True">Companies</asp:ListItem>
<asp:ListItem Value="1">Candidates</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>Template</td><td>
<asp:RadioButtonList id="rbCompanyEmailTemplate" runat="server">
<asp:ListItem Value="EmailTemplate/CompanyEmailTemplate1.aspx" Enabled="false" disabled="disabled">Company 1 (not available)</asp:ListItem>
<asp:ListItem Value="EmailTemplate/CompanyEmailTemplate2.aspx" Selected="True">Company 2: Seize the best candidates</asp:ListItem>
<asp:ListItem Value="EmailTemplate/CompanyEmailTemplate3.aspx">Company 3: Explore the latest innovation</asp:ListItem>
<asp:ListItem Value="EmailTemplate/CompanyEmailTemplate4.aspx">Company 4: Find out more</asp:ListItem>
<asp:ListItem Value="EmailTemplate/CompanyEmailTemplate5.aspx">Company 5: Find out more (Chinese)</asp:ListItem>
<asp:ListItem Value="EmailTemplate/CompanyEmailTemplate6.aspx">Company 6: An automatic system</asp:ListItem>
<asp:ListItem Value="EmailTemplate/CompanyEmailTemplate7.aspx">Company 7: An automatic system (Chinese)</asp:ListItem>
</asp:RadioButtonList>
<asp:RadioButtonList id="rbCandidateEmailTemplate" runat="server" Visible="false">
<asp:ListItem Value="EmailTemplate/CandidateEmailTemplate1.aspx" Selected="True">Candidate 1: CV Writer</asp:ListItem>
<asp:ListItem Value="EmailTemplate/CandidateEmailTemplate2.aspx">Candidate 2: Maximize your shortlisting chance</asp:ListItem>
<asp:ListItem Value="EmailTemplate/CandidateEmailTemplate3.aspx">Candidate 3: Improve your prospect</asp:ListItem>
<asp:ListItem Value="EmailTemplate/CandidateEmailTemplate4.aspx">Candidate 4: Improve your prospect (Chinese)</asp:ListItem>
</asp:RadioButtonList>
</td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="Send" OnClick="Button1_Click" /> <asp:TextBox id="test" runat="server" Visible="false" /></td></tr>
</table>
<asp:Label id="lblMessage" runat="server" />
<uc:Footer id="Footer1" runat="server" />
</form>
</body>
</html>
