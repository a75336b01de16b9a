<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.JobRequirementDisplay" %>
<h3>Candidate requirements: <asp:Label id="lblPositiontitle" runat="server" /></h3>
<asp:Label id="lblCheck" runat="server" />
<table>
  <tr><td>Company size</td><td><asp:Label id="lblHiringComopanySize" runat="server" /></td></tr>
  <tr><td>Department size</td><td><asp:Label id="lblHiringDeptSize" runat="server" /></td></tr>
  <tr><td>Environment</td><td><asp:Label id="lblOrganizationEnvironment" runat="server" /></td></tr>
  <tr><td>Stage</td><td><asp:Label id="lblOrganizationSize" runat="server" /></td></tr>
  <tr><td>Style</td><td><asp:Label id="lblOrganizationStyle" runat="server" /></td></tr>
  <tr><td>Coverage</td><td><asp:Label id="lblOperationsCoverage" runat="server" /></td></tr>
  <tr><td>Regions <asp:CheckBox id="chkGeo" runat="server" /></td>
    <td id="tdGeo" runat="server"><asp:Repeater id="rptGeographicalCoverage" runat="server"><ItemTemplate>
      <asp:CheckBox id="chkGeog" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Description") %>' /><br />
    </ItemTemplate></asp:Repeater></td></tr>
  <tr><td>Industries</td>
    <td id="tdGeo1" runat="server"><asp:Repeater id="rptIndustry" runat="server"><ItemTemplate>
      <asp:CheckBox id="chkIndustry" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Description") %>' /><br />
    </ItemTemplate></asp:Repeater></td></tr>
  <tr><td>Industry type</td><td><asp:Label id="lblIndustryType" runat="server" /></td></tr>
  <tr><td>Market sector</td><td><asp:Label id="lblMarketSector" runat="server" /></td></tr>
  <tr><td>Direct supervisor</td><td id="tdSuperVisor" runat="server"><asp:Label id="lblDirectSupervisor" runat="server" /></td></tr>
  <tr><td>Total reports</td><td><asp:Label id="lblNumberOfTotaReports" runat="server" /></td></tr>
  <tr><td>First-line reports</td><td id="tdDirectFirstLineReport" runat="server"></td></tr>
  <tr><td></td><td id="tdDirectFirstLine" runat="server"></td></tr>
  <tr><td>Progression</td><td><asp:Label id="lblProgressionProspect" runat="server" /></td></tr>
  <tr><td>Annual base salary <asp:CheckBox id="chkAnnualBaseSalary" runat="server" /></td><td><asp:Label id="lblAnnualBaseSalary" runat="server" /></td></tr>
  <tr><td>Fixed bonus</td><td><asp:Label id="lblFixedBonus" runat="server" /></td></tr>
  <tr><td>Housing allowance</td><td><asp:Label id="lblHousingAllowance" runat="server" /></td></tr>
  <tr><td>Stock options</td><td><asp:Label id="lblStockOptionsPlan" runat="server" /></td></tr>
  <tr><td>Goals and responsibilities</td><td><asp:Repeater id="rptGoalsResponsiblity" runat="server"><ItemTemplate>
    <%# DataBinder.Eval(Container.DataItem, "Description") %><br />
  </ItemTemplate></asp:Repeater></td></tr>
  <tr><td>Characteristics</td><td><asp:Repeater id="rptQuaPerChara" runat="server"><ItemTemplate>
    <%# DataBinder.Eval(Container.DataItem, "Description") %><br />
  </ItemTemplate></asp:Repeater><asp:Repeater id="rptQualificationPerChara" runat="server" /></td></tr>
  <tr><td>Qualifications</td><td><asp:Repeater id="rptQualificationFormal" runat="server"><ItemTemplate>
    <asp:CheckBox id="chkDegreeName" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "Description") %>' />
    <asp:CheckBox id="chkCertificationName" runat="server" /><br />
  </ItemTemplate></asp:Repeater></td></tr>
</table>
<asp:Button id="btnSubmit" runat="server" Text="Back to postings" />
