<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobSummary" %>
<a id="lnkTopImage" runat="server" href="javascript:PrintResume(location.href)"><asp:Label id="lblTopPrint" runat="server" Text="Print" /></a>
<h3><asp:Label id="lblPositionTitle" runat="server" /></h3>
<asp:Panel id="pnlPosition" runat="server">
<table>
  <tr><td>Posted</td><td><asp:Label id="lblPostingDate" runat="server" /></td></tr>
  <tr><td>Id</td><td><asp:Label id="lblPositionID" runat="server" /></td></tr>
  <tr><td>Position</td><td><asp:Label id="lblPositionName" runat="server" /></td></tr>
  <tr><td>Company</td><td><asp:Label id="lblCompanyName" runat="server" /></td></tr>
  <tr><td>Submitter</td><td><asp:Label id="lblSubmitter" runat="server" /></td></tr>
  <tr><td>Status</td><td><asp:Label id="lblStatus" runat="server" /></td></tr>
  <tr><td>Reward</td><td><asp:Label id="lblJobReward" runat="server" /> <a href="EditRewards.aspx?PositionID=<%= lblPositionID.Text %>">Edit reward</a></td></tr>
</table>
</asp:Panel>
<asp:Panel id="pnlOrgDetails" runat="server">
<h4>Organisation</h4>
<table>
  <tr><td>Company size</td><td><asp:Label id="lblHiringCompany" runat="server" /></td></tr>
  <tr><td>Department size</td><td><asp:Label id="lblHiringDeptSize" runat="server" /></td></tr>
  <tr><td>Environment</td><td><asp:Label id="lblOrgEnvironment" runat="server" /></td></tr>
  <tr><td>Stage</td><td><asp:Label id="lblOrgStage" runat="server" /></td></tr>
  <tr><td>Style</td><td><asp:Label id="lblOrgStyle" runat="server" /></td></tr>
  <tr><td>Coverage</td><td><asp:Label id="lblOperaionsCoverage" runat="server" /></td></tr>
  <tr><td>Regions</td><td><asp:Repeater id="rptGeographicalCoverage" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "Description") %><br /></ItemTemplate></asp:Repeater></td></tr>
  <tr><td>Industries</td><td><asp:Repeater id="rptIndustires" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "Description") %><br /></ItemTemplate></asp:Repeater></td></tr>
  <tr><td>Industry type</td><td><asp:Label id="lblIndustryType" runat="server" /></td></tr>
  <tr><td>Market sector</td><td><asp:Label id="LblMarketSector" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="pnlPeportingStrct" runat="server">
<h4>Reporting</h4>
<table>
  <tr><td>Direct supervisor</td><td id="tdSuperVisor" runat="server"><asp:Label id="lbldirectFirstLine" runat="server" /></td></tr>
  <tr><td>Total reports</td><td><asp:Label id="lblnoOfTotalRpt" runat="server" /></td></tr>
  <tr><td id="firstLineReport" runat="server">First-line reports</td><td id="tdfirstLineReport" runat="server"></td></tr>
  <tr><td></td><td id="tdFristLine" runat="server"></td></tr>
</table>
</asp:Panel>
<asp:Panel id="pnlProgressionProspects" runat="server">
<h4>Progression</h4>
<asp:Label id="lblProgressionProspect" runat="server" />
<asp:Repeater id="rptProgressionProspect" runat="server" />
</asp:Panel>
<asp:Panel id="pnlObjectives" runat="server">
<h4>Objectives</h4>
<asp:Repeater id="rptObjectiveResponsiblity" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "Description") %><br /></ItemTemplate></asp:Repeater>
</asp:Panel>
<asp:Panel id="pnlProfessionalQualification" runat="server">
<h4>Responsibilities</h4>
<asp:Repeater id="rptProfessionalQualification" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "Description") %><br /></ItemTemplate></asp:Repeater>
</asp:Panel>
<asp:Panel id="pnlQualifications" runat="server">
<asp:Panel id="pnlQualificaton" runat="server">
<h4>Qualifications</h4>
<asp:Repeater id="rptFormalQualification" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "Description") %><br /></ItemTemplate></asp:Repeater>
</asp:Panel>
<asp:Panel id="pnlPersonalCharacters" runat="server">
<h4>Characteristics</h4>
<asp:Repeater id="rptPersonalCharater" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "Description") %><br /></ItemTemplate></asp:Repeater>
</asp:Panel>
</asp:Panel>
<asp:Panel id="pnlHCompensation" runat="server">
<h4>Compensation</h4>
<table>
  <tr><td>Annual base salary</td><td><asp:Label id="lblSalaryRang" runat="server" /> <asp:Label id="lblCurrencyName" runat="server" /></td></tr>
  <tr><td>Months paid</td><td><asp:Label id="lblOverMonths" runat="server" /></td></tr>
  <tr><td>Fixed bonus</td><td><asp:Label id="lblFixedBonus" runat="server" /></td></tr>
  <tr><td>Variable bonus</td><td><asp:Label id="lblBonusVariable" runat="server" /> <asp:Label id="lblVariableBonusBasisName" runat="server" /></td></tr>
  <tr><td>Housing</td><td><asp:Label id="lblHousing" runat="server" /> <asp:Label id="lblHousingAllowance" runat="server" /></td></tr>
  <tr><td>Cash allowance</td><td><asp:Label id="lblCashAllowance" runat="server" /> <asp:Label id="lblCashAllowVariable" runat="server" /></td></tr>
  <tr><td>Stock options</td><td><asp:Label id="lblStockOptionPlan" runat="server" /></td></tr>
  <tr><td>Insurance</td><td><asp:Label id="lblMedical" runat="server" /> <asp:Label id="lblDental" runat="server" /> <asp:Label id="lblLife" runat="server" /> <asp:Label id="lblDisability" runat="server" /></td></tr>
  <tr><td>Other benefits</td><td><asp:Label id="lblOtherBenefits" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="pnlWinningAttrib" runat="server">
<h4>Winning attributes</h4>
<asp:Repeater id="rptWinningAttrib" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem, "Description") %><br /></ItemTemplate></asp:Repeater>
</asp:Panel>
<a id="lnkBottomImage" runat="server" href="javascript:PrintResume(location.href)"><asp:Label id="lblBottomImage" runat="server" Text="Print" /></a>
