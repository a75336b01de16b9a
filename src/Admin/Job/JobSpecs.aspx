<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobSpecs" %>
<%@ Register TagPrefix="ig" Namespace="Infragistics.WebUI.UltraWebTab" Assembly="Infragistics.WebUI" %>
<html>
<head><title>Job specs</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<h3>Job specs: <asp:Label id="txtJobTitle" runat="server" /></h3>
<ig:UltraWebTab id="UltraWebTab1" runat="server">
  <Tabs>
    <ig:Tab Text="Goals" TargetUrl="~/Job/JobGoals.aspx" />
    <ig:Tab Text="Responsibilities" TargetUrl="~/Job/JobResponsibilities.aspx" />
    <ig:Tab Text="Winning attributes" TargetUrl="~/Job/JobWinningAttrs.aspx" />
  </Tabs>
</ig:UltraWebTab>
</body>
</html>
