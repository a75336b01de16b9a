<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.BrowseResponsibilities" %>
<%@ Register TagPrefix="uc" TagName="MatrixDataSetControl" Src="~/Controls/MatrixDataSetControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="FilterControl" Src="~/Controls/FilterControl.ascx" %>
<%@ Register TagPrefix="uc" TagName="JALROFENControl" Src="~/Controls/JALROFENControl.ascx" %>
<html>
<head><title>Responsibilities to add</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<h3>Responsibilities to add to the data set</h3>
<uc:MatrixDataSetControl id="controlMatrixDataSet" runat="server" />
<uc:FilterControl id="controlFilter" runat="server" Visible="false" />
<p><asp:Label id="message" runat="server" Visible="false" Text="There is nothing to add." /></p>
<uc:JALROFENControl id="controlJALROFEN" runat="server" />
<asp:Button id="create" runat="server" Text="Add to the data set" />
<asp:Button id="add1" runat="server" Text="Add" Visible="false" />
</form>
</body>
</html>
