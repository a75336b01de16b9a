<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.CompanyRegistration.Counter" %>
<html>
<head id="Head1" runat="server"><title>Statistics</title>
<style>.SelectedTab { font-weight: bold; } .NonSelectedTab { font-weight: normal; }</style></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<h4>Candidates: <asp:Label id="lblTotalCandidate" runat="server" /></h4>
<p>
<asp:LinkButton id="lnkIndustry" runat="server" CssClass="NonSelectedTab" OnClick="lnkIndustry_Click" Text="Industry" />
<asp:LinkButton id="lnkFunction" runat="server" CssClass="NonSelectedTab" OnClick="lnkFunction_Click" Text="Function" />
<asp:LinkButton id="lnkAge" runat="server" CssClass="NonSelectedTab" OnClick="lnkAge_Click" Text="Age" />
<asp:LinkButton id="lnkAcademic" runat="server" CssClass="NonSelectedTab" OnClick="lnkAcademic_Click" Text="Academic" />
<asp:LinkButton id="lnkHideCandidate" runat="server" CssClass="NonSelectedTab" OnClick="lnkHideCandidate_Click" Text="Hide" />
</p>
<asp:GridView id="gvIndustry" runat="server" Visible="false" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="Industry" HeaderText="Industry" /><asp:BoundField DataField="Candidates" HeaderText="Candidates" /></Columns></asp:GridView>
<asp:GridView id="gvFunction" runat="server" Visible="false" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="Function" HeaderText="Function" /><asp:BoundField DataField="Candidates" HeaderText="Candidates" /></Columns></asp:GridView>
<asp:GridView id="gvAge" runat="server" Visible="false" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="Age" HeaderText="Age" /><asp:BoundField DataField="Candidates" HeaderText="Candidates" /></Columns></asp:GridView>
<asp:GridView id="gvDegree" runat="server" Visible="false" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="Degree" HeaderText="Degree" /><asp:BoundField DataField="Candidates" HeaderText="Candidates" /></Columns></asp:GridView>
<h4>Postings: <asp:Label id="lblTotalPosting" runat="server" /></h4>
<p>
<asp:LinkButton id="lnkPostIndustry" runat="server" CssClass="NonSelectedTab" OnClick="lnkPostIndustry_Click" Text="Open by industry" />
<asp:LinkButton id="lnkPostFunction" runat="server" CssClass="NonSelectedTab" OnClick="lnkPostFunction_Click" Text="Open by function" />
<asp:LinkButton id="lnkPostSalary" runat="server" CssClass="NonSelectedTab" OnClick="lnkPostSalary_Click" Text="Open by salary" />
<asp:LinkButton id="lnkClosedJobIndustry" runat="server" CssClass="NonSelectedTab" OnClick="lnkClosedJobIndustry_Click" Text="Closed by industry" />
<asp:LinkButton id="lnkClosedJobFunction" runat="server" CssClass="NonSelectedTab" OnClick="lnkClosedJobFunction_Click" Text="Closed by function" />
<asp:LinkButton id="lnkHideJob" runat="server" CssClass="NonSelectedTab" OnClick="lnkHideJob_Click" Text="Hide" />
</p>
<asp:GridView id="gvPostIndustry" runat="server" Visible="false" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="Industry" HeaderText="Industry" /><asp:BoundField DataField="Postings" HeaderText="Postings" /></Columns></asp:GridView>
<asp:GridView id="gvPostFunction" runat="server" Visible="false" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="Function" HeaderText="Function" /><asp:BoundField DataField="Postings" HeaderText="Postings" /></Columns></asp:GridView>
<asp:GridView id="gvPostSalary" runat="server" Visible="false" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="Salary" HeaderText="Salary" /><asp:BoundField DataField="Postings" HeaderText="Postings" /></Columns></asp:GridView>
<asp:GridView id="gvClosedIndustry" runat="server" Visible="false" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="Industry" HeaderText="Industry" /><asp:BoundField DataField="Postings" HeaderText="Postings" /></Columns></asp:GridView>
<asp:GridView id="gvClosedFunction" runat="server" Visible="false" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="Function" HeaderText="Function" /><asp:BoundField DataField="Postings" HeaderText="Postings" /></Columns></asp:GridView>
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
