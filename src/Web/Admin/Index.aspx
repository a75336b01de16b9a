<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Admin.System_OuterCode_Index" %>
<%@ Register Src="~/UserCtrl/TitleTool.ascx" TagName="TitleTool" TagPrefix="uc1" %>
<html>
<head><title>系统维护</title><link rel="stylesheet" href="../css/common.css" /></head>
<body>
<form id="form1" runat="server">
<p><a href="CommonFrame.htm">字典表维护</a> | <a href="ConfirmDeleteFrame.htm">确认删除</a> | <a href="Clinic_Item.aspx">临床诊疗项目</a>
 | <a href="Dept_VS_Ward.aspx">科室与病房对照</a> | <a href="FeeManage.aspx">费别维护</a> | <a href="FeeManageIndex.aspx">费别（简）</a>
 | <a href="Price_vs_Recipe.aspx">价表与处方分类对照</a> | <a href="GroupEdit.aspx?strAct=add&amp;subSysID=MAINT">角色</a>
 | <a href="ModuleList.aspx">模块</a> | <a href="Report_Print_Index.aspx">报表打印数据源</a> | <a href="CreateLocalDataSource.aspx">生成本地数据源</a>
 | <a href="Lis_Exam_Dept_Select.aspx">检验科室</a></p>
<uc1:TitleTool ID="TitleTool1" runat="server" />
<asp:LinkButton ID="btnModify" runat="server" Text="修改" />
<iframe name="Top" src="System_OuterCode_Top.aspx" width="100%" height="90" frameborder="0"></iframe>
<iframe name="Buttom" src="System_OuterCode_Buttom.aspx" width="100%" height="400" frameborder="0"></iframe>
</form>
</body>
</html>
