<%@ Control Language="C#" AutoEventWireup="false" Inherits="Admin.Controls.ResumeSummary" %>
<%@ Register TagPrefix="uc" TagName="ProExperience" Src="~/Controls/ProExperience.ascx" %>
<asp:Literal id="ltlStylesheetlink" runat="server" />
<asp:Panel id="pnlMasterPanel" runat="server">
<asp:Label id="lblTopImage" runat="server"><a id="lnkTopImage" runat="server" href="#">Print</a></asp:Label>
<asp:Panel id="panelHideResume" runat="server"><asp:Panel id="pnlTargetCompany" runat="server">
<asp:Repeater id="rptTargerCompany" runat="server"><ItemTemplate><%# Container.DataItem %> </ItemTemplate></asp:Repeater></asp:Panel></asp:Panel>
<asp:Panel id="pnlPersonalDetails" runat="server">
<h4>Personal details</h4>
<table>
<tr><td>Name</td><td><asp:Label id="lblCandidateName" runat="server" /></td></tr>
<tr><td>Address</td><td><asp:Label id="lblAddressLine1" runat="server" /><br /><asp:Label id="lblAddressLine2" runat="server" /></td></tr>
<tr><td>E-mail</td><td><asp:Label id="lblEmail" runat="server" /></td></tr>
<tr><td><asp:Label id="lblPhone1" runat="server" /></td><td><asp:Label id="lblHomephone" runat="server" /></td></tr>
<tr><td><asp:Label id="lblPhone2" runat="server" /></td><td><asp:Label id="lblOfficephone" runat="server" /></td></tr>
<tr><td><asp:Label id="lblPhone3" runat="server" /></td><td><asp:Label id="lblMobilePhone" runat="server" /></td></tr>
<tr><td><asp:Label id="lblPhoe4" runat="server" /></td><td><asp:Label id="lblFax" runat="server" /></td></tr>
<tr><td>Born</td><td><asp:Label id="lblBirthDate" runat="server" /> <asp:Label id="lblPlaceOfBirth" runat="server" /></td></tr>
<tr><td>Citizenship</td><td><asp:Label id="lblCitizenship" runat="server" /> <asp:Label id="lblNationality" runat="server" /></td></tr>
<tr><td>Ethnicity</td><td><asp:Label id="lblEthinicity" runat="server" /></td></tr>
<tr><td>Languages</td><td><asp:Label id="lbLanguage" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="pnlExpectationsofOrg" runat="server">
<asp:Label id="lblPositiontitle" runat="server" /><asp:Label id="lblSize" runat="server" /><asp:Label id="lblEnviorment" runat="server" /><asp:Label id="lblStatus" runat="server" /><asp:Label id="lblStyle" runat="server" /><asp:Label id="lblStage" runat="server" /><asp:Label id="lblCoverage" runat="server" /><asp:Label id="lblExpFirstResonforLeaving" runat="server" />
<asp:Repeater id="rptExpectedresponsibilites" runat="server"><ItemTemplate><%# Container.DataItem %> </ItemTemplate></asp:Repeater><asp:Repeater id="rptGeograpicalmarkets" runat="server"><ItemTemplate><%# Container.DataItem %> </ItemTemplate></asp:Repeater>
</asp:Panel>
<asp:Panel id="pnlQualifications" runat="server">
<h4>Qualifications</h4>
<table><asp:Repeater id="rptQualification" runat="server"><ItemTemplate><tr><td id="tdQualification" runat="server"></td></tr></ItemTemplate></asp:Repeater></table>
<asp:Repeater id="rptQua" runat="server"><ItemTemplate><%# Container.DataItem %> </ItemTemplate></asp:Repeater>
<asp:Label id="lblGraduationDate" runat="server" /><asp:Label id="lblDegreeLevel" runat="server" /><asp:Label id="lblDegreeName" runat="server" /><asp:Label id="lblMajor" runat="server" /><asp:Label id="lblSchoolProgramName" runat="server" /><asp:Label id="lblLocation" runat="server" /><asp:Label id="lblDescription" runat="server" />
<asp:Label id="lbltest1AndScore" runat="server" /><asp:Label id="lbltest2AndScore" runat="server" /><asp:Label id="lbltest3AndScore" runat="server" /><asp:Label id="lbltest4AndScore" runat="server" />
</asp:Panel>
<asp:Panel id="pnlCompensation" runat="server">
<h4>Compensation</h4>
<table>
<tr><td>Base salary</td><td><asp:Label id="lblBaseSalary" runat="server" /><asp:Label id="lblBaseSalaryAddon" runat="server" /></td></tr>
<tr><td>Expected salary</td><td><asp:Label id="lblExpectedSalary" runat="server" /></td></tr>
<tr><td>Bonus</td><td><asp:Label id="lblBonus" runat="server" /> <asp:Label id="lblBonusVariable" runat="server" /> <asp:Label id="lblBonusvarableBasis" runat="server" /></td></tr>
<tr><td>Housing</td><td><asp:Label id="lblHousing" runat="server" /> <asp:Label id="lblHousingAllowance" runat="server" /></td></tr>
<tr><td>Cash allowance</td><td><asp:Label id="lblCashAllowanceFixed" runat="server" /> <asp:Label id="lblCashAllowanceVariable" runat="server" /></td></tr>
<tr><td>Insurance</td><td><asp:Label id="lblMedicalinsurance" runat="server" /> <asp:Label id="lblLifeInsurance" runat="server" /> <asp:Label id="lblDesablityInsurance" runat="server" /> <asp:Label id="lblDentalinsurance" runat="server" /></td></tr>
<tr><td>Stock plan</td><td><asp:Label id="lblStockPlan" runat="server" /></td></tr>
<tr><td>Other</td><td><asp:Label id="lblOtherCompensation" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="pnlProfessionalExp" runat="server">
<h4>Professional experience</h4>
<asp:Repeater id="rptProfessionalExp" runat="server"><ItemTemplate><uc:ProExperience id="ProExperience1" runat="server" /></ItemTemplate></asp:Repeater>
</asp:Panel>
<asp:Panel id="pnlProfessinalResponsibility" runat="server">
<h4>Responsibilities</h4>
<ul><asp:Repeater id="rptResponsibilities" runat="server"><ItemTemplate><li><%# Container.DataItem %></li></ItemTemplate></asp:Repeater></ul>
</asp:Panel>
<asp:Panel id="pnlProfessionalstrengths" runat="server">
<asp:Panel id="pnlProfessinalAchievements" runat="server">
<h4>Achievements</h4>
<ul><asp:Repeater id="rptAchievementSummary" runat="server"><ItemTemplate><li><%# Container.DataItem %></li></ItemTemplate></asp:Repeater></ul>
</asp:Panel>
<asp:Panel id="pnlWinningAttribute" runat="server">
<h4>Winning attributes</h4>
<ul><asp:Repeater id="rptWinningAttributes" runat="server"><ItemTemplate><li><%# Container.DataItem %></li></ItemTemplate></asp:Repeater></ul>
</asp:Panel>
<asp:Panel id="pnlOtherWinningAttributes" runat="server">
<h4>Other winning attributes</h4>
<ul><asp:Repeater id="rptOtherWinningAttributes" runat="server"><ItemTemplate><li><%# Container.DataItem %></li></ItemTemplate></asp:Repeater></ul>
</asp:Panel>
<asp:Panel id="pnlPersonalityStrengths" runat="server">
<h4>Personality strengths</h4>
<ul><asp:Repeater id="rptPersonalitystrengths" runat="server"><ItemTemplate><li><%# Container.DataItem %></li></ItemTemplate></asp:Repeater></ul>
</asp:Panel>
</asp:Panel>
<asp:Panel id="pnlReferences" runat="server">
<h4>References</h4>
<table><asp:Repeater id="rptReferences" runat="server"><ItemTemplate><tr><td id="tdReferences" runat="server"></td></tr></ItemTemplate></asp:Repeater></table>
</asp:Panel>
<asp:Label id="lblBottomImage" runat="server"><a id="lnkBottomImage" runat="server" href="#">Print</a></asp:Label>
</asp:Panel>
