<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.CompareFFGRW" %>
<%@ Register TagPrefix="uc" TagName="JobMatrixControl" Src="~/Controls/JobMatrixControl.ascx" %>
<html>
<head id="Head1" runat="server"><title>Compare free-form entries</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="form1" runat="server">
<script type="text/javascript">function MakeRbChecked(id) { var inputs = document.getElementsByTagName("input"); for (var i = 0; i < inputs.length; i++) if (inputs[i].type == "radio") inputs[i].checked = inputs[i].id == id; }</script>
<asp:DataGrid id="jalrofenTempDataGrid" runat="server" AutoGenerateColumns="false" EnableViewState="false">
  <Columns>
    <asp:TemplateColumn><ItemTemplate><asp:RadioButton id="rbSelect" runat="server" /><asp:Label id="sid" runat="server" Visible="false" Text='<%# Eval("sid") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Status"><ItemTemplate><asp:Label id="status" runat="server" Text='<%# Eval("status") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Sub-category" Visible="false"><ItemTemplate><asp:DropDownList id="subCategorySid" runat="server" /><asp:Label id="subCategory" runat="server" Visible="false" Text='<%# Eval("subCategory") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Mapped"><ItemTemplate><asp:Label id="mapped" runat="server" Text='<%# Eval("mapped") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Text"><ItemTemplate><asp:Label id="description" runat="server" Text='<%# Eval("description") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="matrix" HeaderText="Data set" />
    <asp:TemplateColumn HeaderText="Edit" />
  </Columns>
</asp:DataGrid>
<asp:CustomValidator id="validateSubCategory" runat="server" Display="Dynamic" />
<asp:PlaceHolder id="plhMatrixSid" runat="server">
<p>Data set <asp:Label id="lblMatrixSid" runat="server" /></p>
<uc:JobMatrixControl id="controlJobMatrix" runat="server" />
<asp:Button id="btnSet" runat="server" Text="Set data set" CausesValidation="false" />
</asp:PlaceHolder>
<p><asp:Button id="btnBack" runat="server" Text="Back" /> <asp:Button id="btnDelete" runat="server" Text="Delete" /> <asp:Button id="btnSave" runat="server" Text="Save" /></p>
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
