<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.CompareTempJALROFEN" %>
<%@ Register TagPrefix="uc" TagName="TempJobMatrixInfo" Src="~/Controls/TempJobMatrixInfo.ascx" %>
<html>
<head><title>Compare staged entries</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="form1" runat="server">
<script type="text/javascript">function MakeRbChecked(id) { var inputs = document.getElementsByTagName("input"); for (var i = 0; i < inputs.length; i++) if (inputs[i].type == "radio") inputs[i].checked = inputs[i].id == id; }</script>
<uc:TempJobMatrixInfo id="TempJobMatrixInfo1" runat="server" />
<asp:DataGrid id="jalrofenTempDataGrid" runat="server" AutoGenerateColumns="false" EnableViewState="false">
  <Columns>
    <asp:TemplateColumn><ItemTemplate><asp:RadioButton id="rbSelect" runat="server" /><asp:Label id="sid" runat="server" Visible="false" Text='<%# Eval("sid") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Status"><ItemTemplate><asp:Label id="status" runat="server" Text='<%# Eval("status") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Data set"><ItemTemplate><asp:Label id="matrix" runat="server" Text='<%# Eval("matrix") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Mapped"><ItemTemplate><asp:Label id="mapped" runat="server" Text='<%# Eval("mapped") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Text"><ItemTemplate><asp:Label id="description" runat="server" Text='<%# Eval("description") %>' /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Button id="btnBack" runat="server" Text="Back" /> <asp:Button id="btnSave" runat="server" Text="Save" />
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
