<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.System_OuterCode_Index" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<html>
<head><title>系统维护</title></head>
<body>
<form id="form1" runat="server">
<uc1:TitleTool ID="TitleTool1" runat="server" />
<p><a href="CommonFrame.htm">字典表维护</a> | <a href="ConfirmDeleteFrame.htm">确认删除</a> | <a href="Lis_Exam_Dept_Select.aspx">检验科室</a></p>
<asp:LinkButton ID="btnModify" runat="server" Text="修改" />
</form>
</body>
</html>
