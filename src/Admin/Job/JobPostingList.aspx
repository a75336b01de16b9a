<%@ Page Language="C#" AutoEventWireup="false" Inherits="Admin.Job.JobPostingList" %>
<%@ Register TagPrefix="uc" TagName="JobPostingReport" Src="~/Controls/JobPostingReport.ascx" %>
<%@ Register TagPrefix="ig" Namespace="Infragistics.WebUI.WebSchedule" Assembly="Infragistics.WebUI" %>
<html>
<head><title>Postings</title></head>
<body>
<admin:Navigator id="menu" runat="server" SourceFile="~/Controls/NavigatorMenu.xml" TransformFile="~/Controls/Navigator.xslt" />
<form id="Form1" runat="server">
<table id="filter" runat="server">
  <tr>
    <td>Posted from</td>
    <td><ig:WebDateChooser id="DateFrom" runat="server" /></td>
    <td>to</td>
    <td><ig:WebDateChooser id="DateTo" runat="server" /></td>
  </tr>
  <tr>
    <td>Status</td>
    <td><asp:DropDownList id="ddlStatus" runat="server" /></td>
    <td></td>
    <td><asp:Button id="btnSubmit" runat="server" Text="Show" /></td>
  </tr>
</table>
<asp:CustomValidator id="DateRangeValidator" runat="server" Display="Dynamic" ErrorMessage="Enter two dates, the second not before the first." />
<asp:Label id="textddd" runat="server" />
<uc:JobPostingReport id="JobPostingReport1" runat="server" />
</form>
</body>
</html>
