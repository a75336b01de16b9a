<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.JobMatrix.UpdateJobMatrix" %>
<%@ Register TagPrefix="uc" TagName="UpdateMatrixDataSetControl" Src="~/Controls/UpdateMatrixDataSetControl.ascx" %>
<html>
<head><title>Data set</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form runat="server">
<h3>Data set</h3>
<uc:UpdateMatrixDataSetControl id="controlUpdateMatrixDataSet" runat="server" />
<asp:Button id="buttonAddNewMatrixDataSet" runat="server" Text="Save" />
</form>
</body>
</html>
