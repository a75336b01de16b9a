<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin.JobMatrix.ImportFormXml" %>
<%@ Register TagPrefix="uc" TagName="ImportFromXml" Src="~/Controls/ImportFromXml.ascx" %>
<html>
<head><title>Import</title></head>
<body>
<uc:Header id="Header1" runat="server" />
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>Import</h3>
<uc:ImportFromXml id="ImportFromXml1" runat="server" />
</form>
<uc:Footer id="Footer1" runat="server" />
</body>
</html>
