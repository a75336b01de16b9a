<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.JALROFENMatrixMgmt" %>
<%@ Register TagPrefix="uc" TagName="JobMatrixControl" Src="~/Controls/JobMatrixControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="MatrixDataSetControl" Src="~/Controls/MatrixDataSetControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="FilterControl" Src="~/Controls/FilterControl.ascx" %>
<html>
<head><title>Data sets of a combination</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<h3>Data sets of a combination</h3>
<uc:JobMatrixControl id="controlJobMatrix" runat="server" />
<asp:Button id="buttonSearch" runat="server" Text="Search" />
<asp:Button id="buttonAddNewMatrixDataSet" runat="server" Text="Add New Data Set" Visible="false" />
<asp:CustomValidator id="customValidatorJobMatrixDropDownValues" runat="server" Display="Dynamic" />
<asp:CustomValidator id="CustomValidator" runat="server" Display="None" />
<p><asp:Label id="message" runat="server" Visible="false" Text="No data set for this combination." /></p>
<uc:FilterControl id="controlFilter" runat="server" Visible="false" />
<uc:MatrixDataSetControl id="controlMatrixDataSet" runat="server" Visible="false" />
</form>
</body>
</html>
