using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Entity.Common;
using SciRec.DBUtils;
using SciRec.CommonClasses;
using SciRecCommonSession = SciRec.CommonClasses.SciRecCommonSession;
using System.Text;

namespace Admin.Controls
{
    /// <summary>
    /// User control that renders a candidate's resume section by section, using the candidate id
    /// held in session. A section whose data is null or empty is hidden rather than shown blank,
    /// except professional experience, which hides only on null. When lType is 1, contact details
    /// are replaced with placeholder text.
    /// </summary>
    public class ResumeSummary : System.Web.UI.UserControl
    {
        #region "Controls"
        protected Label lblSize;
        protected Label lblEnviorment;
        protected Label lblStatus;
        protected Label lblStyle;
        protected Label lblPositiontitle;
        protected Panel pnlExpectationsofOrg;
        protected Label lblCandidateName;
        protected Label lblAddressLine1;
        protected Label lblAddressLine2;
        protected Label lblEmail;
        protected Label lblHomephone;
        protected Label lblMobilePhone;
        protected Label lblBirthDate;
        protected Label lblPlaceOfBirth;
        protected Label lblEthinicity;
        protected Label lblNationality;
        protected Panel pnlPersonalDetails;
        protected Label lblGraduationDate;
        protected Label lblDegreeLevel;
        protected Label lblDegreeName;
        protected Label lblMajor;
        protected Label lblSchoolProgramName;
        protected Label lblLocation;
        protected Label lblDescription;
        protected Panel pnlQualifications;
        protected Label lblBaseSalary;
        protected Label lblBaseSalaryAddon;
        protected Label lblExpectedSalary;
        protected Label lblBonus;
        protected Label lblStockPlan;
        protected Label lblOtherCompensation;
        protected Panel pnlCompensation;
        protected Panel pnlProfessionalExp;
        protected Panel pnlReferences;
        protected Panel pnlPersonalityStrengths;
        protected Panel pnlProfessionalstrengths;
        protected Repeater rptExpectedresponsibilites;
        protected Panel pnlMasterPanel;
        protected Label lblCoverage;
        protected Repeater rptGeograpicalmarkets;
        protected Label lblOfficephone;
        protected Label lblFax;
        protected Repeater rptQua;
        protected Repeater rptQualification;
        protected Repeater rptPersonalitystrengths;
        protected Repeater rptReferences;
        protected Label lblBonusVariable;
        protected Label lblHousing;
        protected Label lblHousingAllowance;
        protected Label lblCashAllowanceFixed;
        protected Label lblCashAllowanceVariable;
        protected Panel pnlProfessinalAchievements;
        protected Repeater rptAchievementSummary;
        protected Label lblStage;
        protected Label lblExpFirstResonforLeaving;
        protected Repeater rptProfessionalExp;
        protected Repeater rptProExpAchievements;
        protected Repeater rptProExpResponsibilites;
        protected Label lblBonusvarableBasis;
        protected Label lblLifeInsurance;
        protected Label lblDesablityInsurance;
        protected Label lblDentalinsurance;
        protected Label lblMedicalinsurance;
        protected Label lblPhone1;
        protected Label lblPhone2;
        protected Label lblPhone3;
        protected Label lblPhoe4;
        protected HtmlTableCell proExperience;
        protected HtmlTableCell totalNumbers;
        protected HtmlTableCell tdQualification;
        protected HtmlTableCell tdReferences;
        protected ProExperience ProExperience1;
        protected Repeater rptResponsibilities;
        protected Panel pnlProfessinalResponsibility;
        protected Panel pnlWinningAttribute;
        protected Repeater rptWinningAttributes;
        protected Panel pnlOtherWinningAttributes;
        protected Repeater rptOtherWinningAttributes;
        protected Label lbLanguage;
        public string BackColor;
        protected Literal ltlStylesheetlink;
        protected Repeater rptTargerCompany;
        protected Panel pnlTargetCompany;
        protected Label lblBottomImage;
        protected Label lblTopImage;
        protected HtmlAnchor lnkTopImage;
        protected HtmlAnchor lnkBottomImage;
        protected Panel panelHideResume;
        protected Label lblCitizenship;
        protected Label lbltest1AndScore;
        protected Label lbltest2AndScore;
        protected Label lbltest3AndScore;
        protected Label lbltest4AndScore;
        #endregion

        #region "Properties"
        private bool _showHidePrintButton = false;
        #endregion

        #region "PageLevel Variables"
        // Page Level Varibales
        public ArrayList language = null;            // Used in this page but also declared as Public because we have to acces these values on Resume Stored Pages
        public ArrayList hiddenCompany = null;       // Used in this page but also declared as Public because we have to acces these values on Resume Stored Pages
        /// <summary>
        /// This is created only on the first request and stays null on postbacks.
        /// </summary>
        protected RetrieveCandidateInfo objRetrieveCandidateInfo = null;
        /// <summary>
        /// This list is bound to rptProfessionalExp, and its item handler indexes it by ItemIndex,
        /// so it must be set before DataBind.
        /// </summary>
        protected ArrayList arrCanProExp = null;          // Public Variables accessed on Resume Stored Pages
        /// <summary>
        /// This list is bound to rptQualification and indexed by ItemIndex in its item handler.
        /// </summary>
        private ArrayList arrQualifications = null;
        /// <summary>
        /// This list is bound to rptReferences and indexed by ItemIndex in its item handler.
        /// </summary>
        private ArrayList arrCandidatereferences = null;
        #endregion

        #region "Private Events"
        #region Page_Load(object sender, EventArgs e)
        private void Page_Load(object sender, System.EventArgs e)
        {
            string Lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
            this.Page.ClientScript.RegisterStartupScript(GetType(), "openWindow", GeneralUtil.createOpenWindowJavascriptWithMenuBar("PrintResume")
                 , false);

            string openWindow = "openWindow( '" + ResolveUrl("~/UI/Candidate/Popups/PrintCandidateResume.aspx") + "', 650, 790, 100, 0, 1, 0,1);return false;";

            // Returning false from the click handler cancels the anchor's own navigation, so only
            // the popup opens. The openWindow function it calls comes from the startup script
            // registered above.
            lnkTopImage.Attributes.Add("OnClick", openWindow);
            lnkBottomImage.Attributes.Add("OnClick", openWindow);

            if (!IsPostBack)
            {
                // This is set only on the first request; postbacks keep the visibility restored
                // from view state. ShowHidePrintButton is read only here, so the host page must
                // set it before this control's Load.
                lblTopImage.Visible = ShowHidePrintButton;
                lblBottomImage.Visible = ShowHidePrintButton;
            }
            string urlStylesheet = ResolveUrl("~/UI/Images/main.css");
            ltlStylesheetlink.Text = GeneralUtil.ReturnStyleSheetPath(urlStylesheet);

            try
            {
                // Data sections load only on the first request, and panel and repeater state is
                // then carried by view state. objRetrieveCandidateInfo and the list fields stay
                // null on postbacks, so nothing that reads them may run outside this block.
                if (!IsPostBack)
                {
                    // This must be created before the section calls below, since every one except
                    // the responsibility and winning attribute summaries reads through it.
                    objRetrieveCandidateInfo = new RetrieveCandidateInfo(Session);
                    candidatePersonalDetails("en-US");
                    candidateQualification("en-US");
                    candidateCompensation("en-US");
                    candidateReferences("en-US");
                    candidateCharcterAttributes("en-US");
                    candidateAchievementSummary("en-US");
                    candidateProfessionalExp("en-US");
                    candidateResponsibilitySummary("en-US");
                    candidateWinningAttributeSummary("en-US");
                    candidateOtherWinningAttributes();
                }
                // Unlike the sections above, language and hidden company data are rebuilt on every
                // request, postbacks included.
                BindLanguage();
                //We bind the hiddencompany info only when we are in candidate UI
                if (Request.QueryString.Count == 0)
                {
                    BindHiddenCompany();
                }
                else
                {
                    // Any query string parameter at all, not only lType, hides this panel and
                    // skips BindHiddenCompany, leaving hiddenCompany null.
                    panelHideResume.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #region "Personal Details"
        #region candidatePersonalDetails
        //-------------------------------------------------------------------------------------
        // This function describes : Retrieves the candidate and shows the personal details
        // Parameters : The lingo code for multilingulism
        // Returns None
        //-------------------------------------------------------------------------------------
        private void candidatePersonalDetails(string lingo)
        {
            Brilabex.Admin.Biz.Entity.Candidate objCandidate = null;
            try
            {
                // Convert.ToInt32 on a missing CANDIDATE_SID session item returns 0 rather than
                // throwing, so an absent id is looked up as candidate 0. The candidate is read
                // back from session under "CANDIDATE" after this call, not taken from a return
                // value, so this call has to come first.
                objRetrieveCandidateInfo.retrieveCandidate(
                    Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session)), lingo);

                objCandidate = (Brilabex.Admin.Biz.Entity.Candidate)SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE", this.Session);
                if (objCandidate != null)
                {
                    candidatePerosnalInfoGUI(objCandidate);
                    candidateDialects("en-US");
                }
                else
                {
                    pnlPersonalDetails.Visible = false;
                }

            }
            catch (Exception ex)
            {
                // Each section catches its own failure here, so the later sections in Page_Load
                // still run unless HandleError rethrows.
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #region candidatePerosnalInfoGUI
        private void candidatePerosnalInfoGUI(Brilabex.Admin.Biz.Entity.Candidate objCandidate)
        {
            try
            {
                // Get the ListType from the Querystring to identify where the request came from ? CandidateUI or Tree Head UI
                int listType = GetListTypeFromQueryString();
                string tempDisplay = "Will be displayed with activation";
                lblCandidateName.Text = HttpUtility.HtmlEncode(objCandidate.firstName + " " + objCandidate.lastName);
                // Only listType 1 masks the candidate. Just the first name is shown, and every
                // address, contact, birth, citizenship and ethnicity label gets the placeholder
                // text. Any other value falls to the full view below, including 0 for a missing
                // lType and -1 for an unreadable one. The phone type descriptions are shown in
                // both views.
                if (listType == 1)
                {
                    lblCandidateName.Text = HttpUtility.HtmlEncode(objCandidate.firstName);
                    lblAddressLine1.Text = tempDisplay;
                    lblAddressLine2.Text = tempDisplay;
                    lblEmail.Text = tempDisplay;

                    lblPhone1.Text = objCandidate.phoneType1description;
                    lblPhone2.Text = objCandidate.phoneType2description;
                    lblPhone3.Text = objCandidate.phoneType3description;
                    lblPhoe4.Text = objCandidate.phoneType4description;
                    lblHomephone.Text = tempDisplay;
                    lblOfficephone.Text = tempDisplay;
                    lblMobilePhone.Text = tempDisplay;
                    lblFax.Text = tempDisplay;
                    lblBirthDate.Text = tempDisplay;
                    lblPlaceOfBirth.Text = tempDisplay;
                    lblCitizenship.Text = tempDisplay;
                    lblEthinicity.Text = tempDisplay;
                    
                    
                   
                }
                else
                {
                    lblAddressLine1.Text = HttpUtility.HtmlEncode(objCandidate.homeAddrLine1);
                    StringBuilder sbAdress2 = new StringBuilder();
                    if (objCandidate.homeAddrLine2 != string.Empty)
                    {
                        sbAdress2.Append(objCandidate.homeAddrLine2);
                        if (objCandidate.city.Length > 0 || objCandidate.homeProvinceName.Length > 0 || objCandidate.homeCountryName.Length > 0) sbAdress2.Append(", ");
                    }
                    if (objCandidate.city.Length > 0)
                    {
                        sbAdress2.Append(objCandidate.city);
                        if (objCandidate.homeProvinceName.Length > 0 || objCandidate.homeCountryName.Length > 0) sbAdress2.Append(", ");
                    }
                    if (objCandidate.homeProvinceName.Length > 0)
                    {
                        sbAdress2.Append(objCandidate.homeProvinceName);
                        if (objCandidate.homeCountryName.Length > 0) sbAdress2.Append(", ");
                    }
                    if (objCandidate.homeCountryName.Length > 0)
                    {
                        sbAdress2.Append(objCandidate.homeCountryName);
                    }
                    if (objCandidate.zipCode.Length > 0)
                    {
                        sbAdress2.Append(" " + objCandidate.zipCode);
                    }
                    lblAddressLine2.Text = HttpUtility.HtmlEncode(sbAdress2.ToString());
                    lblEmail.Text = HttpUtility.HtmlEncode(objCandidate.emailAddress);

                    lblPhone1.Text = objCandidate.phoneType1description;
                    lblPhone2.Text = objCandidate.phoneType2description;
                    lblPhone3.Text = objCandidate.phoneType3description;
                    lblPhoe4.Text = objCandidate.phoneType4description;


                    // Each phone reads country-area-number, with "-ext" added only when an
                    // extension exists, e.g. "1-416-5550100-22". Empty parts still keep their
                    // dashes, so a blank record shows "--".
                    lblHomephone.Text = objCandidate.phone1CountryCode + "-" + objCandidate.phone1AreaCode + "-" + objCandidate.phone1Phone;
                    if (objCandidate.phone1Ext.Length > 0)
                    {
                        lblHomephone.Text = lblHomephone.Text + "-" + objCandidate.phone1Ext;
                    }
                    lblOfficephone.Text = objCandidate.phone2CountryCode + "-" + objCandidate.phone2AreaCode + "-" + objCandidate.phone2Phone;
                    if (objCandidate.phone2Ext.Length > 0)
                    {
                        lblOfficephone.Text = lblOfficephone.Text + "-" + objCandidate.phone2Ext;
                    }
                    lblMobilePhone.Text = objCandidate.phone3CountryCode + "-" + objCandidate.phone3AreaCode + "-" + objCandidate.phone3Phone;
                    if (objCandidate.phone3Ext.Length > 0)
                    {
                        lblMobilePhone.Text = lblMobilePhone.Text + "-" + objCandidate.phone3Ext;
                    }
                    lblFax.Text = objCandidate.phone4CountryCode + "-" + objCandidate.phone4AreaCode + "-" + objCandidate.phone4Phone;
                    if (objCandidate.phone4Ext.Length > 0)
                    {
                        lblFax.Text = lblFax.Text + "-" + objCandidate.phone4Ext;
                    }
                    // -1 marks an unknown birth day, month or year, and if any of them is -1 the
                    // label keeps its markup text. The order is day/month/year, e.g. 7/3/1980.
                    if (objCandidate.birthDay != -1 && objCandidate.birthMonth != -1 && objCandidate.birthYear != -1)
                    {
                        lblBirthDate.Text = objCandidate.birthDay + "/" + objCandidate.birthMonth + "/" + objCandidate.birthYear;
                    }
                    // Place of birth needs both province and country; with either one empty the
                    // label keeps its markup text.
                    if (string.Empty != objCandidate.birthCountry && string.Empty != objCandidate.birthProvince)
                    {
                        lblPlaceOfBirth.Text = objCandidate.birthProvince + ", " + objCandidate.birthCountry;
                    }
                    lblCitizenship.Text = objCandidate.citizenship;
                    // An ethnicitySid of 0 means none was chosen, and the label then keeps its
                    // markup text.
                    if (objCandidate.ethnicitySid != 0)
                    {
                        lblEthinicity.Text = objCandidate.ethnicityDescription;
                    }
                } // end of list type 1
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #endregion
       
        #region candidateDialects
        private void candidateDialects(string lingo)
        {
            System.Collections.ArrayList arrDialects = null;
            try
            {
                objRetrieveCandidateInfo.retrieveCandiateDialects(
                    Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session)), "en-US");
                arrDialects = (System.Collections.ArrayList)
                     SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_DIALECTS", this.Session);

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #region "Qualifications"
        #region candidateQualification
        private void candidateQualification(string lingo)
        {
            try
            {
                objRetrieveCandidateInfo.retrieveCandidateQualification(
                    Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session)), lingo);

                arrQualifications = (System.Collections.ArrayList)
                     SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_QUALIFICATION_LIST", this.Session);
                if (arrQualifications != null)
                {
                    if (arrQualifications.Count > 0)
                    {
                        candidateQualificationGUI(arrQualifications);
                    }
                    else
                    {
                        rptQualification.Visible = false;
                    }
                }
                else
                {
                    rptQualification.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #region candidateQualificationGUI
        private void candidateQualificationGUI(ArrayList arrQualifications)
        {
            try
            {
                rptQualification.DataSource = arrQualifications;
                rptQualification.DataBind();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
       
        #region candidateQualificationAddAnother
        public static void candidateQualificationAddAnother()
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #endregion
        #region "Compensation"
        #region candidateCompensation
        private void candidateCompensation(string lingo)
        {
            CandidateCompensation objCandidateCompensation = null;
            try
            {
                objRetrieveCandidateInfo.retrieveCandidateCompensation(
                    Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session)), lingo);

                objCandidateCompensation = (CandidateCompensation)SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_COMPENSATION", this.Session);
                if (objCandidateCompensation != null)
                {
                    candidateCompensationGUI(objCandidateCompensation);
                }
                else
                {
                    pnlCompensation.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #region candidateCompensationGUI
        private void candidateCompensationGUI(CandidateCompensation objCandidateCompensation)
        {
            try
            {
                // The base salary line needs salary, overMonths and currencySid all non-zero.
                // ToString("c") uses the current thread culture's currency symbol, and
                // currencyName is appended separately. For example, 60000 over 12 months under
                // en-US gives "$60,000.00" followed by " EUR Over 12 months".
                if (objCandidateCompensation.annualBaseSalary != 0
                    && objCandidateCompensation.overMonths != 0
                    && objCandidateCompensation.currencySid != 0)
                {
                    lblBaseSalary.Text = objCandidateCompensation.annualBaseSalary.ToString("c");
                    lblBaseSalaryAddon.Text = " " + objCandidateCompensation.currencyName.ToString() + " Over " + objCandidateCompensation.overMonths + " months";
                }
                // An amount of zero or less leaves its label at the markup text. The same rule
                // applies to each guarded amount below.
                if (objCandidateCompensation.expectSalary > 0.0)
                {
                    lblExpectedSalary.Text = objCandidateCompensation.expectSalary.ToString("c");
                }
                if (objCandidateCompensation.fixedBonus > 0)
                {
                    lblBonus.Text = objCandidateCompensation.fixedBonus.ToString("c");
                }
                if (objCandidateCompensation.variableBonus > 0)
                {
                    // variableBonus is shown as a plain percentage, e.g. 15 gives "15%".
                    lblBonusVariable.Text = objCandidateCompensation.variableBonus.ToString() + "%";
                }
                // The basis name is set even when no variable bonus is shown.
                lblBonusvarableBasis.Text = objCandidateCompensation.variableBasisname;

                if (objCandidateCompensation.housing > 0)
                {
                    lblHousing.Text = objCandidateCompensation.housing.ToString("c");
                }
                if (objCandidateCompensation.housingAllowance > 0)
                {
                    lblHousingAllowance.Text = objCandidateCompensation.housingAllowance.ToString("c");
                }
                if (objCandidateCompensation.fixedCashAllowance > 0)
                {
                    lblCashAllowanceFixed.Text = objCandidateCompensation.fixedCashAllowance.ToString("c");
                }
                if (objCandidateCompensation.variableCashAllowance > 0)
                {
                    lblCashAllowanceVariable.Text = objCandidateCompensation.variableCashAllowance.ToString("c");
                }

                // Each insurance label gets text only when its flag is set; otherwise it keeps its
                // markup text.
                if (objCandidateCompensation.isMedicalInsurance)
                {
                    lblMedicalinsurance.Text = ("Medical Insurance");
                }
                if (objCandidateCompensation.isLifeInsurance)
                {
                    lblLifeInsurance.Text = ("Life Insurance");
                }
                if (objCandidateCompensation.isDisabilityInsurance)
                {
                    lblDesablityInsurance.Text = ("Disability Insurance");
                }
                if (objCandidateCompensation.isDentalInsurance)
                {
                    lblDentalinsurance.Text = ("Dental Insurance");
                }
                // An optionsSid of 0 or less leaves the stock plan label unset.
                if (objCandidateCompensation.optionsSid > 0)
                {
                    lblStockPlan.Text = objCandidateCompensation.stockPlanName;
                }
                lblOtherCompensation.Text = HttpUtility.HtmlEncode(objCandidateCompensation.otherBenefits);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #endregion
        #region "References"
        #region candidateReferences
        private void candidateReferences(string lingo)
        {
            try
            {
                objRetrieveCandidateInfo.retrieveCandidateReferences(
                    Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session)), lingo);

                arrCandidatereferences = (System.Collections.ArrayList)
                     SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_REFERENCES_LIST", this.Session);
                if (arrCandidatereferences != null)
                {
                    if (arrCandidatereferences.Count > 0)
                    {
                        candidateReferencesGUI(arrCandidatereferences);

                    }
                    else
                    {
                        pnlReferences.Visible = false;
                    }
                }
                else
                {
                    pnlReferences.Visible = false;
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #region candidateReferencesGUI
        private void candidateReferencesGUI(ArrayList arrCandidateReferences)
        {
            try
            {
                rptReferences.DataSource = arrCandidateReferences;
                rptReferences.DataBind();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #endregion
        #region "Character Attributes"
        #region candidateCharcterAttributes
        private void candidateCharcterAttributes(string lingo)
        {
            ArrayList arrCharcterAttributes = null;
            try
            {
                objRetrieveCandidateInfo.retrieveCandidatePersonalityStrengths(
                    Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session)), lingo);
                arrCharcterAttributes = (System.Collections.ArrayList)
                     SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_PERSONALITY", this.Session);

                if (arrCharcterAttributes != null)
                {
                    if (arrCharcterAttributes.Count > 0)
                    {
                        candidateCharcterAttributesGUI(arrCharcterAttributes);
                    }
                    else
                    {
                        pnlPersonalityStrengths.Visible = false;
                    }
                }
                else
                {
                    pnlPersonalityStrengths.Visible = false;
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #region candidateCharcterAttributesGUI
        private void candidateCharcterAttributesGUI(ArrayList arrCharcterAttributes)
        {
            try
            {
                rptPersonalitystrengths.DataSource = arrCharcterAttributes;
                rptPersonalitystrengths.DataBind();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }


        #endregion
        private void candidateOtherWinningAttributes()
        {
            ArrayList arrOtherWinngAttributes = null;
            try
            {
                int candidateSID = Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session));
                objRetrieveCandidateInfo.RetrieveCandidateOtherWinningAttributes(candidateSID);
                arrOtherWinngAttributes = (ArrayList)SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_OTHER_WINNING_ATTRIBUTES", this.Session);
                if (arrOtherWinngAttributes != null)
                {
                    if (arrOtherWinngAttributes.Count > 0)
                    {
                        // Visible is set explicitly in both directions, so a panel hidden in
                        // markup still shows when there are entries.
                        pnlOtherWinningAttributes.Visible = true;
                        rptOtherWinningAttributes.DataSource = arrOtherWinngAttributes;
                        rptOtherWinningAttributes.DataBind();
                    }
                    else
                    {
                        pnlOtherWinningAttributes.Visible = false;
                    }
                }
                else
                {
                    pnlOtherWinningAttributes.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #region Achievement Summary
        # region candidateAchievementSummary
        
        private void candidateAchievementSummary(string lingo)
        {
            ArrayList arrAchievementSummary = null;
            try
            {
                objRetrieveCandidateInfo.retrieveCandidateAchivementsSummary(
                    Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session)), "en-US");
                arrAchievementSummary = (System.Collections.ArrayList)
                     SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_ACHIEVEMENTS_SUMMARY", this.Session);

                if (arrAchievementSummary != null)
                {
                    if (arrAchievementSummary.Count > 0)
                    {
                        candidateAchievementSummaryGUI(arrAchievementSummary);
                    }
                    else
                    {
                        pnlProfessinalAchievements.Visible = false;
                    }
                }
                else
                {
                    pnlProfessinalAchievements.Visible = false;
                }


            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        
        #endregion

        #region candidateResponsibilitySummary
        private void candidateResponsibilitySummary(string lingo)
        {
            ArrayList arrResponsibilitySummary = null;
            try
            {
                CandidateProExperienceSummary objSummaryJob = CandidateDBUtil.RetrieveCandidateProExperienceSummary(
                    Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session)), lingo);
                // With no summary job there are no responsibilities to fetch, so the list stays
                // null and the panel is hidden.
                if (null != objSummaryJob)
                {
                    arrResponsibilitySummary = CandidateDBUtil.RetrieveJobSummaryResponsibility(objSummaryJob.Sid, lingo);
                   
                }

                if (arrResponsibilitySummary != null)
                {
                    if (arrResponsibilitySummary.Count > 0)
                    {
                        rptResponsibilities.DataSource = arrResponsibilitySummary;
                        rptResponsibilities.DataBind();
                    }
                    else
                    {
                        pnlProfessinalResponsibility.Visible = false;
                    }
                }
                else
                {
                    pnlProfessinalResponsibility.Visible = false;
                }


            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #region candidateWinningAttributeSummary
        private void candidateWinningAttributeSummary(string lingo)
        {
            ArrayList arrWinningAttributeSummary = null;
            try
            {
                arrWinningAttributeSummary = CandidateDBUtil.RetrieveCandidateWinningAttributes(
                    Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session)), lingo);

                if (arrWinningAttributeSummary != null)
                {
                    if (arrWinningAttributeSummary.Count > 0)
                    {
                        rptWinningAttributes.DataSource = arrWinningAttributeSummary;
                        rptWinningAttributes.DataBind();
                    }
                    else
                    {
                        pnlWinningAttribute.Visible = false;
                    }
                }
                else
                {
                    pnlWinningAttribute.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion

        #region candidateAchievementSummaryGUI

        private void candidateAchievementSummaryGUI(ArrayList arrAchievementSummary)
        {
            try
            {
                rptAchievementSummary.DataSource = arrAchievementSummary;
                rptAchievementSummary.DataBind();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #endregion
        #region "Professional Qualifications"
        #region candidateProfessionalExp
        private void candidateProfessionalExp(string lingo)
        {
            try
            {
                objRetrieveCandidateInfo.retrieveCandidateProExp(
                    Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session)), lingo);

                arrCanProExp = (System.Collections.ArrayList)
                     SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_PROF_EXPERIENCE_FULL", this.Session);

                // An empty list leaves pnlProfessionalExp visible with no rows bound; only a null
                // list hides the panel.
                if (arrCanProExp != null)
                {
                    if (arrCanProExp.Count > 0)
                    {
                        candidateProfessionalExpGUI(arrCanProExp);
                    }
                }
                else
                {
                    pnlProfessionalExp.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #region candidateProfessionalExpGUI
        private void candidateProfessionalExpGUI(ArrayList arrCanProExp)
        {
            try
            {
                rptProfessionalExp.DataSource = arrCanProExp;
                rptProfessionalExp.DataBind();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Binds the responsibilities of a professional experience to the given repeater
        /// </summary>
        /// <param name="arrCanProExpResponsibilites"></param>
        /// <param name="rptResponsibilites"></param>
        private void candidateProExpResponsibilitesGUI(ArrayList arrCanProExpResponsibilites, Repeater rptResponsibilites)
        {
            try
            {
                rptResponsibilites.DataSource = arrCanProExpResponsibilites;
                rptResponsibilites.DataBind();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        private void candidateProExpAchievementsGUI(ArrayList arrCanProExpAchievements, Repeater rptAchievements)
        {
            try
            {
                rptAchievements.DataSource = arrCanProExpAchievements;
                rptAchievements.DataBind();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }

        
        private void candidateProExpWinningAttributesGUI(ArrayList arrCanProExpWinningAttributes, Repeater rptWinningAttributes)
        {
            try
            {
                rptWinningAttributes.DataSource = arrCanProExpWinningAttributes;
                rptWinningAttributes.DataBind();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        #endregion
        #region "Web Form Designer generated code"
        /// <summary>
        /// InitializeComponent attaches the ItemDataBound and Load handlers, and it must run before
        /// Load so that the DataBind calls in Page_Load raise the row handlers. Without them the
        /// qualification, experience and reference rows render empty.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rptQualification.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptQualification_ItemDataBound);
            this.rptProfessionalExp.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptProfessionalExp_ItemDataBound_1);
            this.rptReferences.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptReferences_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        private void rptProfessionalExp_ItemDataBound_1(object sender, RepeaterItemEventArgs e)
        {
            CandidateProExperience objCandidateProExp = null;
            try
            {
                // The repeater's data source is this same list, so ItemIndex points at the
                // matching entry. This handler only runs during the DataBind in
                // candidateProfessionalExpGUI. That bind happens on the first request, right after
                // arrCanProExp is filled.
                objCandidateProExp = (CandidateProExperience)arrCanProExp[e.Item.ItemIndex];
                ProExperience proExperience = (ProExperience)e.Item.FindControl("ProExperience1");
                if (null != objCandidateProExp)
                {
                    proExperience.objCandidateProExp = objCandidateProExp;
                    // Odd indexes (the second, fourth and so on) get BackGroundColorStyle 1 for
                    // alternating rows, while even ones keep the control's default. A null entry
                    // is left unconfigured.
                    if (e.Item.ItemIndex % 2 != 0)
                    {
                        proExperience.BackGroundColorStyle = 1;
                    }
                }
                
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        private void rptProfessionalExp_ItemDataBound_1_bk(object sender, RepeaterItemEventArgs e)
        {
            CandidateProExperience objProExp = null;
            ArrayList arrResponsibilites = null;
            ArrayList arrAchievements = null;
            ArrayList arrWinningAttributes = null;
            try
            {
                objProExp = (CandidateProExperience)arrCanProExp[e.Item.ItemIndex];

                proExperience = (HtmlTableCell)e.Item.FindControl("proExperience");
                totalNumbers = (HtmlTableCell)e.Item.FindControl("totalNumbers");

                proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.hiringDeptName + ", " + objProExp.hiringDeptProvince + ", " + objProExp.hiringDeptCounrty) + "<BR>";
                proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.fromMonth + "/" + objProExp.fromYear + " to " + objProExp.toMonth + "/" + objProExp.toYear) + "<BR>";
                proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.hiringDeptCity + "") + "<BR>";
                proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.parentCompanyName + ", " + objProExp.parentCompanyProvince + ", " + objProExp.parentCompanyCountry) + "<BR>";
                proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.parentCompanyCity + "") + "<BR>";
                proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.positionName + "") + "<BR>";
                proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.directSupervisor + "") + "<BR>";

                if (string.Empty != objProExp.firstLineReports)
                    proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.firstLineReports) + "<BR>";
                if (string.Empty != objProExp.firstLineReport2)
                    proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.firstLineReport2) + "<BR>";
                if (string.Empty != objProExp.firstLineReport3)
                    proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.firstLineReport3) + "<BR>";
                if (string.Empty != objProExp.firstLineReport4)
                    proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.firstLineReport4) + "<BR>";
                if (string.Empty != objProExp.firstLineReport5)
                    proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.firstLineReport5) + "<BR>";
                if (string.Empty != objProExp.firstLineReport6)
                    proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.firstLineReport6) + "<BR>";
                if (string.Empty != objProExp.firstLineReport7)
                    proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.firstLineReport7) + "<BR>";
                if (string.Empty != objProExp.firstLineReport8)
                    proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.firstLineReport8) + "<BR>";
                if (string.Empty != objProExp.firstLineReport9)
                    proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.firstLineReport9) + "<BR>";
                if (string.Empty != objProExp.firstLineReport10)
                    proExperience.InnerHtml += HttpUtility.HtmlEncode(objProExp.firstLineReport10);
                if (string.Empty != objProExp.totalNumberOfReports)
                    totalNumbers.InnerHtml = HttpUtility.HtmlEncode(objProExp.totalNumberOfReports);

                arrResponsibilites = objProExp.responsibilities;
                arrAchievements = objProExp.achievements;
                arrWinningAttributes = objProExp.winningAttributes;

                Repeater rptResponsibilites = (Repeater)e.Item.FindControl("rptProExpResponsibilites");
                if (arrResponsibilites != null && arrResponsibilites.Count > 0)
                {
                    candidateProExpResponsibilitesGUI(arrResponsibilites, rptResponsibilites);
                }

                Repeater rptAchievements = (Repeater)e.Item.FindControl("rptProExpAchievements");
                if (arrAchievements != null && arrAchievements.Count > 0)
                {
                    candidateProExpAchievementsGUI(arrAchievements, rptAchievements);
                }

                Repeater rptProExpWinningAttributes = (Repeater)e.Item.FindControl("rptProExpWinningAttributes");
                if (arrWinningAttributes != null && arrWinningAttributes.Count > 0)
                {
                    candidateProExpWinningAttributesGUI(arrWinningAttributes, rptProExpWinningAttributes);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        private void rptQualification_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            CandidateQualification objCandidateQualification = null;
            // The same indexing rule as the experience handler applies. arrQualifications is the
            // bound list and is set just before DataBind on the first request.
            objCandidateQualification = (CandidateQualification)arrQualifications[e.Item.ItemIndex];
            try
            {
                tdQualification = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("tdQualification");
                // A non-positive gradYear still emits a blank line, so every qualification cell
                // keeps the same line order.
                if (objCandidateQualification.gradYear > 0)
                {
                    tdQualification.InnerHtml += objCandidateQualification.gradYear + "<BR>";
                }
                else
                {
                    tdQualification.InnerHtml += "<BR>";
                }

                // Appending "" turns a null field into an empty string, so a missing value renders
                // as an empty line instead of shifting the lines below it.
                tdQualification.InnerHtml = tdQualification.InnerHtml + HttpUtility.HtmlEncode(objCandidateQualification.schoolProgName + "") + "<BR>";
                tdQualification.InnerHtml = tdQualification.InnerHtml + HttpUtility.HtmlEncode(objCandidateQualification.countryName + "") + "<BR>";
                tdQualification.InnerHtml = tdQualification.InnerHtml + HttpUtility.HtmlEncode(objCandidateQualification.degreeName + "") + "<BR>";
                tdQualification.InnerHtml = tdQualification.InnerHtml + HttpUtility.HtmlEncode(objCandidateQualification.major + "") + "<BR>";
                tdQualification.InnerHtml = tdQualification.InnerHtml + HttpUtility.HtmlEncode(objCandidateQualification.profCertName + "") + "<BR>";
                tdQualification.InnerHtml = tdQualification.InnerHtml + HttpUtility.HtmlEncode(objCandidateQualification.description + "") + "<BR>";
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

        }
        private void rptReferences_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            try
            {
                CandidateReference objCandidateReference = null;
                // arrCandidatereferences is the bound data source, so ItemIndex lines up with it.
                // It is filled only on the first request, which is also the only time
                // rptReferences is bound.
                objCandidateReference = (CandidateReference)arrCandidatereferences[e.Item.ItemIndex];
                tdReferences = (System.Web.UI.HtmlControls.HtmlTableCell)e.Item.FindControl("tdReferences");
                // Get the ListType from the Querystring to identify where the request came from ? CandidateUI or Tree Head UI
                int listType = GetListTypeFromQueryString();
                string tempDisplay = "Will be displayed with activation";
                // Six placeholder lines match the six real lines in the else branch, so masked and
                // full rows keep the same height and line order. The mask follows the same lType
                // rule as the personal details: only 1 hides.
                if (listType == 1)
                {
                    tdReferences.InnerHtml = tdReferences.InnerHtml + tempDisplay + "<BR>";
                    tdReferences.InnerHtml = tdReferences.InnerHtml + tempDisplay + "<BR>";
                    tdReferences.InnerHtml = tdReferences.InnerHtml + tempDisplay + "<BR>";
                    tdReferences.InnerHtml = tdReferences.InnerHtml + tempDisplay + "<BR>";
                    tdReferences.InnerHtml = tdReferences.InnerHtml + tempDisplay + "<BR>";
                    tdReferences.InnerHtml = tdReferences.InnerHtml + tempDisplay + "<BR>";
                }
                else
                {
                    tdReferences.InnerHtml = tdReferences.InnerHtml + HttpUtility.HtmlEncode(objCandidateReference.referenceName + "") + "<BR>";
                    tdReferences.InnerHtml = tdReferences.InnerHtml + HttpUtility.HtmlEncode(objCandidateReference.position + "") + "<BR>";
                    tdReferences.InnerHtml = tdReferences.InnerHtml + HttpUtility.HtmlEncode(objCandidateReference.company + "") + "<BR>";

                    tdReferences.InnerHtml = tdReferences.InnerHtml + HttpUtility.HtmlEncode(objCandidateReference.phone + "") + "<BR>";
                    tdReferences.InnerHtml = tdReferences.InnerHtml + HttpUtility.HtmlEncode(objCandidateReference.email + "") + "<BR>";
                    tdReferences.InnerHtml = tdReferences.InnerHtml + HttpUtility.HtmlEncode(objCandidateReference.relationship + "") + "<BR>";
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
        }
        /// <summary>
        /// Reads the list type ("lType") from the query string; -1 when it cannot be read
        /// </summary>
        /// <returns>int</returns>
        private int GetListTypeFromQueryString()
        {
            int listType = -1;
            string strListType = string.Empty;
            try
            {
                // The list Type verifies whether the request comes from candidate or tree head
                strListType = Request.QueryString.Get("lType");
                // A missing lType makes Get return null, which passes this check, and
                // Convert.ToInt32 of a null string returns 0. So an absent parameter yields 0. An
                // empty value such as "lType=" keeps -1. A non-numeric value throws, goes to
                // ErrorHandler and also keeps -1. Callers treat only 1 as the masked view, so all
                // of these show full details.
                if (string.Empty != strListType)
                {
                    listType = Convert.ToInt32(strListType);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            return listType;
        }
        /// <summary>
        /// Bind Language 
        /// </summary>
        public void BindLanguage()
        {
            // A missing CANDIDATE_SID converts to 0 here as well.
            int eSid = Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session));
            language = GeneralDBUtil.LanguageRelatedCriteria(0, eSid, 0, 0, 0, 0, 0, true, false, false, 0, "en-US");
            // A null result leaves lbLanguage at its markup text.
            if (language != null)
            {
                string RatingbySituation = "Rating by Situations:";
                string wirteBRorPPT = "Do you write business report in selected language?:";
                string makepresentation = "Can you make presentation in selected language?:";
                string issupervisorforreignNational = "Is your direct supervisor a foreign national?:";
                string strReturnLanguageDetails;

                string strFirstLang = "";
                string strSecondLang = "";
                string strThirdLang = "";
                string strFouthLang = "";
                // Entries are sorted into fixed slots. PlaceInList 0, 1 and 2 fill the first,
                // second and third language, and any other place is ignored. An entry with a
                // non-zero DirectSupervisorSid fills the supervisor slot. A later entry for the
                // same slot overwrites an earlier one. The output order is always first, second,
                // third, supervisor, whatever the input order.
                foreach (LanguageRelatedCriteriaEntity lngDCEntity in language)
                {
                    if (lngDCEntity.DirectSupervisorSid == 0)
                    {
                        if (lngDCEntity.PlaceInList == 0)
                        {
                            strFirstLang = "<li>1st language</li>";
                            strFirstLang = strFirstLang + "<br/>" + RatingbySituation + lngDCEntity.Language;
                            strFirstLang = strFirstLang + "<br/>" + wirteBRorPPT + lngDCEntity.WriteReport;
                            strFirstLang = strFirstLang + "<br/>" + makepresentation + lngDCEntity.MakePresentation;
                        }
                        if (lngDCEntity.PlaceInList == 1)
                        {
                            strSecondLang = "<li>2nd language</li>";
                            strSecondLang = strSecondLang + "<br/>" + RatingbySituation + lngDCEntity.Language;
                            strSecondLang = strSecondLang + "<br/>" + wirteBRorPPT + lngDCEntity.WriteReport;
                            strSecondLang = strSecondLang + "<br/>" + makepresentation + lngDCEntity.MakePresentation;
                        }
                        if (lngDCEntity.PlaceInList == 2)
                        {
                            strThirdLang = "<li>3rd language</li>";
                            strThirdLang = strThirdLang + "<br/>" + RatingbySituation + lngDCEntity.Language;
                            strThirdLang = strThirdLang + "<br/>" + wirteBRorPPT + lngDCEntity.WriteReport;
                            strThirdLang = strThirdLang + "<br/>" + makepresentation + lngDCEntity.MakePresentation;
                        }
                    }
                    else
                    {
                        strFouthLang = "<li>supervisor question</li>";
                        strFouthLang = strFouthLang + "<br/>" + issupervisorforreignNational + lngDCEntity.DirectSupervisor;
                    }
                }
                strReturnLanguageDetails = "<ul>" + strFirstLang + strSecondLang + strThirdLang + strFouthLang + "</ul>";
                lbLanguage.Text = strReturnLanguageDetails;
            }
        }


        /// <summary>
        /// This is a helper for data-binding expressions. DBNull gives "", and any other value
        /// gives its text plus the suffix, e.g. 5 and " yrs" give "5 yrs". A null fldName makes
        /// Equals throw, which the catch turns into "", as it does for any other failure.
        /// </summary>
        public string DisplayYearsExporNull(object fldName, string HtmlSuffix)
        {
            try
            {
                if (fldName.Equals(System.DBNull.Value))
                {
                    return ("");
                }
                else
                {
                    return (Convert.ToString(fldName) + HtmlSuffix);
                }
            }
            catch
            {
                return ("");
            }
        }
        private void BindHiddenCompany()
        {
            int candidateSid = Convert.ToInt32(SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE_SID", this.Session));
            // This fills the public hiddenCompany list for the markup and the stored resume pages.
            // It is called only when the request has no query string.
            hiddenCompany = CandidateDBUtil.HideCompany(-1, "", candidateSid, true, false, false);
        }
        #endregion
        #region "Public Events"
        public bool ShowHidePrintButton
        {
            set
            {
                _showHidePrintButton = value;
            }
            get
            {
                return _showHidePrintButton;
            }
        }
        #endregion

        #region UserDefinedClasss
        /// <summary>
        /// This wraps a company name in a read-only property, because data-binding expressions
        /// resolve properties rather than fields.
        /// </summary>
        public class TargetCompany
        {
            //inner class for target company
            //each item is such a string
            private string companyName;
            public TargetCompany(string name)
            {
                companyName = name;
            }
            public string CompanyName
            {
                get
                {
                    return companyName;
                }
            }
        }
        #endregion

        #endregion
    }
}
