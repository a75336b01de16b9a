using System;

using SciRec.CommonClasses;
using SciRecCommonSession = SciRec.CommonClasses.SciRecCommonSession;
using SciRec.DBUtils;

using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;

namespace Admin.Controls
{
	/// <summary>
	/// Read-only summary of one position. Each section reads a session item; when the item is null,
	/// that section's panel is hidden.
	/// </summary>
	public class JobSummary  : System.Web.UI.UserControl
	{
		// Class scope variables for info on displaying print version or not
		private bool _showHidePrintButton = false;
		public bool ShowHidePrintButton
		{
			get { return this._showHidePrintButton; }
			set { this._showHidePrintButton = value; }
		}
		#region SetupFile - Controls on the Page

		protected System.Web.UI.WebControls.Panel pnlOrgDetails;
		protected System.Web.UI.WebControls.Panel pnlPeportingStrct;
		protected System.Web.UI.WebControls.Panel pnlObjectives;
		protected System.Web.UI.WebControls.Panel pnlQualifications;
		protected System.Web.UI.WebControls.Panel pnlPersonalCharacters;
		protected System.Web.UI.WebControls.Panel pnlQualificaton;
		protected System.Web.UI.WebControls.Panel pnlProgressionProspects;
		protected System.Web.UI.WebControls.Label lblPositionTitle;
		protected System.Web.UI.WebControls.Label lblHiringDeptSize;
		protected System.Web.UI.WebControls.Label lblOrgEnvironment;
		protected System.Web.UI.WebControls.Label lblOrgStage;
		protected System.Web.UI.WebControls.Label lblOrgStyle;
		protected System.Web.UI.WebControls.Label lblOperaionsCoverage;
		protected System.Web.UI.WebControls.Label lblIndustryType;
		protected System.Web.UI.WebControls.Label LblMarketSector;

		protected System.Web.UI.WebControls.Repeater rptProfessionalQualification;

		protected System.Web.UI.WebControls.Repeater rptPersonalCharater;
		protected System.Web.UI.WebControls.Repeater rptFormalQualification;
		protected System.Web.UI.WebControls.Repeater rptProgressionProspect;
		protected System.Web.UI.WebControls.Panel pnlPosition;
		protected System.Web.UI.WebControls.Label lblHiringCompany;
		protected System.Web.UI.WebControls.Panel pnlProfessionalQualification;
		protected System.Web.UI.WebControls.Panel pnlHCompensation;
		protected System.Web.UI.WebControls.Repeater rptObjectiveResponsiblity;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdSuperVisor;
		protected System.Web.UI.HtmlControls.HtmlTableCell firstLineReport;
		protected System.Web.UI.WebControls.Label lbldirectFirstLine;
		protected System.Web.UI.WebControls.Label lblnoOfTotalRpt;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdFristLine;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdfirstLineReport;
		protected System.Web.UI.WebControls.Label lblProgressionProspect;

		protected System.Web.UI.WebControls.Repeater rptGeographicalCoverage;
		protected System.Web.UI.WebControls.Repeater rptIndustires;

		protected System.Web.UI.WebControls.Label lblSalaryRang;
		protected System.Web.UI.WebControls.Label lblCurrencyName;
		protected System.Web.UI.WebControls.Label lblOverMonths;
		protected System.Web.UI.WebControls.Label lblFixedBonus;
		protected System.Web.UI.WebControls.Label lblBonusVariable;
		protected System.Web.UI.WebControls.Label lblHousing;
		protected System.Web.UI.WebControls.Label lblCashAllowance;
		protected System.Web.UI.WebControls.Label lblCashAllowVariable;
		protected System.Web.UI.WebControls.Label lblHousingAllowance;
		protected System.Web.UI.WebControls.Label lblStockOptionPlan;
		protected System.Web.UI.WebControls.Label lblVariableBonusBasisName;
		protected System.Web.UI.WebControls.Label lblMedical;
		protected System.Web.UI.WebControls.Label lblDental;
		protected System.Web.UI.WebControls.Label lblLife;
		protected System.Web.UI.WebControls.Label lblDisability;

		protected System.Web.UI.WebControls.Repeater rptWinningAttrib;

		protected System.Web.UI.WebControls.Panel pnlWinningAttrib;
		
		protected System.Web.UI.HtmlControls.HtmlAnchor lnkTopImage;
		protected System.Web.UI.HtmlControls.HtmlAnchor lnkBottomImage;
		protected System.Web.UI.WebControls.Label lblBottomImage;
		protected System.Web.UI.WebControls.Label lblTopPrint;
		protected System.Web.UI.WebControls.Label lblOtherBenefits;
		protected System.Web.UI.WebControls.Label lblJobReward;
		protected System.Web.UI.WebControls.Label lblPostingDate;
		protected System.Web.UI.WebControls.Label lblPositionID;
		protected System.Web.UI.WebControls.Label lblPositionName;
		protected System.Web.UI.WebControls.Label lblCompanyName;
		protected System.Web.UI.WebControls.Label lblSubmitter;
		protected System.Web.UI.WebControls.Label lblStatus;
		#endregion // For MS Generated Code
		/// <summary>
		/// Set from the query string only on the first load. On postbacks it stays 0, so
		/// showCompanySummary binds nothing, and the controls show only what view state restores.
		/// </summary>
		int posionSid = 0;
		protected RetrieveCompanyInfo companyInfoObj=null;
		private System.Collections.ArrayList arrayCompensation=null;
		public string BackColor=string.Empty;
		#region Page_Load

		/// <summary>
		/// The print-window script is registered on every request, before the summary is bound.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// RegisterStartupScript ignores a second registration with the same type and key, so
			// the "openWindow" script is emitted only once per page.
			this.Page.ClientScript.RegisterStartupScript(this.GetType(),"openWindow", SciRec.CommonClasses.GeneralUtil.createOpenWindowJavascriptWithMenuBar("PrintResume"),false);
			if(!IsPostBack)
			{
				string strpositionSid=string.Empty;
				strpositionSid=Request.QueryString.Get("positionSid");
			
				if(null!=strpositionSid && string.Empty!=strpositionSid)
				{
					// int.Parse throws FormatException for text like "12a" and OverflowException
					// for values above int.MaxValue.
					posionSid=int.Parse(strpositionSid);
				}
				ViewState["positionSid"]=posionSid.ToString();
			}
			showCompanySummary();
			rptFormalQualification_Display();
		}
		#endregion
		
		#region showCompanySummary
		/// <summary>
		/// Binds sections only when posionSid is positive, and always loads with the en-US locale.
		/// An exception is logged, and any sections after the failing step stay unbound.
		/// </summary>
		public void showCompanySummary()
		{
			try
			{
				companyInfoObj=new RetrieveCompanyInfo(Session);
				if(posionSid>0)
				{
					// Runs before the bind calls, because they read their data from session
					// instead of taking it as arguments.
					companyInfoObj.RetrieveEntirePosition(posionSid,"en-US");
					bindPositionObject();
					bindOrganizationDetails();
					bindObjectivesResponsiblity();
					bindProfessionalQualification();
					buildPersonalCharacters();
					buildFormalQualification();
					buildHCompensation();
					bindWinningAttributes();
				}
			
			}
			catch(Exception exception)
			{
				Brilabex.Admin.Framework.ExceptionHandler exceptionHandler=new Brilabex.Admin.Framework.ExceptionHandler();
				exceptionHandler.LogException(exception);
			}
		}
		#endregion
		#region bindPositionObject
		/// <summary>
		/// Fills the position header from the session item POSITION. When the item is absent,
		/// pnlPosition is hidden.
		/// </summary>
		public void bindPositionObject()
		{
			Position objPosition=null;
			try
			{
				objPosition=(Position)SciRecCommonSession.SciRecSession.GetCompanyItem("POSITION",Session);
				if(null!=objPosition)
				{
					lblPostingDate.Text=objPosition.CreationDate.ToString();
					lblPositionID.Text=objPosition.Sid.ToString();
					// Falls back to positionName only when the summary title is exactly
					// string.Empty. A null title is not treated as empty: it is encoded and shown
					// as blank text.
					if( string.Empty!=objPosition.SummaryPositionTitle)
					{
						this.lblPositionTitle.Text = Server.HtmlEncode(objPosition.SummaryPositionTitle);
						lblPositionName.Text=Server.HtmlEncode(objPosition.SummaryPositionTitle);
					}
					else
					{
						this.lblPositionTitle.Text = Server.HtmlEncode(objPosition.positionName);
						lblPositionName.Text=Server.HtmlEncode(objPosition.positionName);
					}
					lblCompanyName.Text=Server.HtmlEncode(objPosition.CompanyName);
					// The submitter is shown as "first [middle] last". The middle name is added
					// only when it is non-blank after trimming, so "Ann", " ", "Lee" gives "Ann
					// Lee". A null name part throws, and the error is logged.
					lblSubmitter.Text=objPosition.CreatedBy_firstName.Trim();
					if(objPosition.CreatedBy_middleName.Trim().Length > 0)
						lblSubmitter.Text += " " + objPosition.CreatedBy_middleName.Trim();
					lblSubmitter.Text += " " + objPosition.CreatedBy_lastName.Trim();
					lblStatus.Text=objPosition.Status;	
					// The reporting structure is bound only when a position exists.
					bindReportingStructure(objPosition);
				}
				else
				{
					pnlPosition.Visible=false;
				}
			}
			catch(Exception exception)
			{
				Brilabex.Admin.Framework.ExceptionHandler exceptionHandler=new Brilabex.Admin.Framework.ExceptionHandler();
				exceptionHandler.LogException(exception);
			}
			finally
			{
			}
		}
		#endregion

		#region bindOrganizationDetails
		/// <summary>
		/// Maps the numeric codes in POSITION_COMPANY to display text. Any code not listed in a
		/// switch shows an empty label. When the item is missing, pnlOrgDetails is hidden.
		/// </summary>
		public void bindOrganizationDetails()
		{
			PositionCompany objPositionCompany=null;
			System.Collections.ArrayList arrGeoCoverage=null;
			System.Collections.ArrayList arrIndustries=null;
			try
			{
				objPositionCompany=(PositionCompany)SciRecCommonSession.SciRecSession.GetCompanyItem("POSITION_COMPANY",Session); 
				if(null != objPositionCompany)
				{
					arrGeoCoverage=objPositionCompany.ProvinceList;
					arrIndustries=objPositionCompany.IndustryList;
				
					// Size codes run from largest (1) to smallest (5). A value of 0 or anything
					// above 5 leaves the label blank.
					switch(objPositionCompany.Size)
					{
						case 1: 
							lblHiringCompany.Text="Greater than 1000 Employees"; 
							break;
						case 2: 
							lblHiringCompany.Text="500-1000 Employees"; 
							break;
						case 3: 
							lblHiringCompany.Text="100-500 Employees"; 
							break;
						case 4: 
							lblHiringCompany.Text="50-100 Employees"; 
							break;
						case 5: 
							lblHiringCompany.Text="Under 50 Employees"; 
							break;
						default: 
							lblHiringCompany.Text="";
							break;
					}
					switch(objPositionCompany.Environment)
					{
						case 1: 
							lblOrgEnvironment.Text="Complex";
							break;
						case 2: 
							lblOrgEnvironment.Text="Simple";
							break; 
						default:
							lblOrgEnvironment.Text="";
							break;
					}
					switch(objPositionCompany.Stage)
					{
						case 1:
							lblOrgStage.Text="Startup";
							break;
						case 2:	
							lblOrgStage.Text="Growth";
							break;
						case 3:
							lblOrgStage.Text="Ongoing";
							break;
						case 4:	
							lblOrgStage.Text="Turnarround";
							break;
						default:	
							lblOrgStage.Text=string.Empty;
							break; 							
					}
					switch(objPositionCompany.Style)
					{
						case 1:	
							lblOrgStyle.Text="Stable";
							break;
						case 2:	
							lblOrgStyle.Text="Dynamic";
							break;
						default:	
							lblOrgStyle.Text=string.Empty;
							break; 
					}
					switch(objPositionCompany.Coverage)
					{
						case 1:
							lblOperaionsCoverage.Text="Multinational (More than one country)";
							break;
						case 2:
							lblOperaionsCoverage.Text="National";
							break;
						case 3:
							lblOperaionsCoverage.Text="Regional (Within one country)";
							break;
						default:
							lblOperaionsCoverage.Text=string.Empty;
							break;
					}
					switch(objPositionCompany.TypeOfIndustry)
					{
						case 1:
							lblIndustryType.Text="Product";
							break;
						case 2:
							lblIndustryType.Text="Service";
							break;
						case 3:
							lblIndustryType.Text="Product and Service";
							break;
						default:
							lblIndustryType.Text=string.Empty;
							break;
					}
					switch(objPositionCompany.MarketSector)
					{
						case 1:
							LblMarketSector.Text="Government";
							break;
						case 2:
							LblMarketSector.Text="Industrial";
							break;
						case 3:
							LblMarketSector.Text="Consumer";
							break;
						default:
							LblMarketSector.Text=string.Empty;
							break;
					}
					lblHiringDeptSize.Text=Convert.ToString(objPositionCompany.NumOfEmployees);
					
					
					// The repeaters are bound only for non-empty lists. An empty list leaves them
					// unbound but keeps the panel visible.
					if(null!=arrGeoCoverage)
					{
						if(arrGeoCoverage.Count>0)
						{
							this.rptGeographicalCoverage.DataSource=arrGeoCoverage;
							this.rptGeographicalCoverage.DataBind();
						}
					}
					if(null!=arrIndustries)
					{
						if(arrIndustries.Count>0)
						{
							this.rptIndustires.DataSource=arrIndustries;
							this.rptIndustires.DataBind();
						}
					}
				}
				else
				{
					pnlOrgDetails.Visible=false;
				}
			}
			catch(Exception exception)
			{
				Brilabex.Admin.Framework.ExceptionHandler exceptionHandler=new Brilabex.Admin.Framework.ExceptionHandler();
				exceptionHandler.LogException(exception);
			}
			finally
			{
			}
		}
		#endregion

		#region bindReportingStructure
		/// <summary>
		/// Each non-empty report is HTML-encoded and followed by &lt;BR&gt;. Entry 1 also adds a
		/// leading &lt;BR&gt; and replaces the cell content; entries 2–10 append to whatever the
		/// cell already holds. For example, with only entries 1 and 3 set to A and C, the result is
		/// "&lt;BR&gt;A&lt;BR&gt;C&lt;BR&gt;".
		/// </summary>
		public void bindReportingStructure(Position objPosition)
		{
			try
			{
				this.lbldirectFirstLine.Text=objPosition.DirectSupervisor.ToString();
				this.lblnoOfTotalRpt.Text=objPosition.NumTotalReports.ToString();
				// Replaces the field with the cell whose ID is tdfirstLineReport. If no such cell
				// is found, the first append throws, and the error is logged.
				this.tdFristLine=(System.Web.UI.HtmlControls.HtmlTableCell)this.FindControl("tdfirstLineReport");
				// These checks compare only against string.Empty, so a null entry counts as
				// present.
				if (string.Empty!=objPosition.FirstLineReports1)
				{
					this.tdFristLine.InnerHtml="<BR>"+Server.HtmlEncode(objPosition.FirstLineReports1.ToString())+"<BR>";
				}
				if (string.Empty!=objPosition.FirstLineReports2)
				{
					this.tdFristLine.InnerHtml=this.tdFristLine.InnerHtml + Server.HtmlEncode(objPosition.FirstLineReports2.ToString())+"<BR>";
				}
				if (string.Empty!=objPosition.FirstLineReports3)
				{
					this.tdFristLine.InnerHtml=this.tdFristLine.InnerHtml +  Server.HtmlEncode(objPosition.FirstLineReports3)+"<BR>";
				}
				if (string.Empty!=objPosition.FirstLineReports4)
				{
					this.tdFristLine.InnerHtml=this.tdFristLine.InnerHtml +  Server.HtmlEncode(objPosition.FirstLineReports4)+"<BR>";
				}
				if (string.Empty!=objPosition.FirstLineReports5)
				{
					this.tdFristLine.InnerHtml=this.tdFristLine.InnerHtml +  Server.HtmlEncode(objPosition.FirstLineReports5)+"<BR>";
				}
				if (string.Empty!=objPosition.FirstLineReports6)
				{
					this.tdFristLine.InnerHtml=this.tdFristLine.InnerHtml +  Server.HtmlEncode(objPosition.FirstLineReports6)+"<BR>";
				}
				if (string.Empty!=objPosition.FirstLineReports7)
				{
					this.tdFristLine.InnerHtml=this.tdFristLine.InnerHtml +  Server.HtmlEncode(objPosition.FirstLineReports7)+"<BR>";
				}
				if (string.Empty!=objPosition.FirstLineReports8)
				{
					this.tdFristLine.InnerHtml=this.tdFristLine.InnerHtml +  Server.HtmlEncode(objPosition.FirstLineReports8)+"<BR>";
				}
				if (string.Empty!=objPosition.FirstLineReports9)
				{
					this.tdFristLine.InnerHtml=this.tdFristLine.InnerHtml +  Server.HtmlEncode(objPosition.FirstLineReports9)+"<BR>";
				}
				if (string.Empty!=objPosition.FirstLineReports10)
				{
					this.tdFristLine.InnerHtml=this.tdFristLine.InnerHtml +  Server.HtmlEncode(objPosition.FirstLineReports10)+"<BR>";
				}
				if(string.Empty!=objPosition.NextPositionName)
				{
					this.lblProgressionProspect.Text=objPosition.NextPositionName;
				}
				else
				{
					pnlProgressionProspects.Visible=false;
				}
			}
			catch(Exception exception)
			{
				Brilabex.Admin.Framework.ExceptionHandler exceptionHandler=new Brilabex.Admin.Framework.ExceptionHandler();
				exceptionHandler.LogException(exception);
			}
			finally
			{
			}
		}
		#endregion

		#region bindObjectivesResponsiblity
		/// <summary>
		/// Binds COMPANY_OBJECTIVE_RESPONSIBILITY. The panel is hidden only when the item is null;
		/// an empty list keeps the panel visible with no rows.
		/// </summary>
		public void bindObjectivesResponsiblity()
		{
			try
			{
				System.Collections.ArrayList arrayObjectiveResponsiblity=null;
				arrayObjectiveResponsiblity=(System.Collections.ArrayList)SciRecCommonSession.SciRecSession.GetCompanyItem("COMPANY_OBJECTIVE_RESPONSIBILITY",Session);
				if(null!=arrayObjectiveResponsiblity)
				{
					if(arrayObjectiveResponsiblity.Count>0)
					{
						rptObjectiveResponsiblity.DataSource=arrayObjectiveResponsiblity;
						// DataMember only selects a table from an IListSource such as a DataSet.
						// An ArrayList is bound as a whole.
						rptObjectiveResponsiblity.DataMember="ObjectiveSidAchievement";
						rptObjectiveResponsiblity.DataBind();
					}
				}
				else
				{
					pnlObjectives.Visible=false;
				}
			}
			catch(Exception exception)
			{
				Brilabex.Admin.Framework.ExceptionHandler exceptionHandler=new Brilabex.Admin.Framework.ExceptionHandler();
				exceptionHandler.LogException(exception);
			}
			finally
			{
			}
		}
		#endregion

		#region bindProfessionalQualification
		/// <summary>
		/// Reads POSITION_RESPONSIBILITY_SUMMARY into the professional-qualification repeater. A
		/// null item hides the panel; an empty list leaves the panel visible and unbound.
		/// </summary>
		public void bindProfessionalQualification()
		{
			System.Collections.ArrayList arrayObjectiveResponsiblity=null;
			try
			{
				arrayObjectiveResponsiblity=(System.Collections.ArrayList)SciRecCommonSession.SciRecSession.GetCompanyItem("POSITION_RESPONSIBILITY_SUMMARY",Session);
				if(null!=arrayObjectiveResponsiblity)
				{
					if(arrayObjectiveResponsiblity.Count>0)
					{
						rptProfessionalQualification.DataSource=arrayObjectiveResponsiblity;
						rptProfessionalQualification.DataBind();
					}
				}
				else
				{
					pnlProfessionalQualification.Visible=false;
				}
			}
			catch(Exception exception)
			{
				Brilabex.Admin.Framework.ExceptionHandler exceptionHandler=new Brilabex.Admin.Framework.ExceptionHandler();
				exceptionHandler.LogException(exception);
			}
			finally
			{
			}
		}
		#endregion

		#region bindWinningAttributes
		/// <summary>
		/// Reads COMPANY_WINNING_ATTRIBUTES. A null item hides pnlWinningAttrib; an empty list
		/// leaves the panel visible and unbound.
		/// </summary>
		public void bindWinningAttributes()
		{
			System.Collections.ArrayList arrayCompanyAttribs=null;
			try
			{
				arrayCompanyAttribs=(System.Collections.ArrayList)SciRecCommonSession.SciRecSession.GetCompanyItem("COMPANY_WINNING_ATTRIBUTES",this.Session);
				if(null!=arrayCompanyAttribs)
				{
					if(arrayCompanyAttribs.Count>0)
					{
						this.rptWinningAttrib.DataSource=arrayCompanyAttribs;
						this.rptWinningAttrib.DataBind();
					}
				}
				else
				{
					pnlWinningAttrib.Visible=false;
				}
			}
			catch(Exception exception)
			{
				Brilabex.Admin.Framework.ExceptionHandler exceptionHandler=new Brilabex.Admin.Framework.ExceptionHandler();
				exceptionHandler.LogException(exception);
			}
			finally
			{
			}
		}
		#endregion

		#region buildPersonalCharacters
		/// <summary>
		/// Unlike the other lists, this panel is hidden for an empty list as well as a missing one.
		/// </summary>
		public void buildPersonalCharacters()
		{
			try
			{
				System.Collections.ArrayList personalCharactersList=null;
				personalCharactersList=(System.Collections.ArrayList)SciRecCommonSession.SciRecSession.GetCompanyItem("POSITIONCHARACTER",Session);
				if(null!=personalCharactersList)
				{
					if(personalCharactersList.Count>0)
					{
						this.rptPersonalCharater.DataSource=personalCharactersList;
						this.rptPersonalCharater.DataBind();
					}
					else
					{
						this.pnlPersonalCharacters.Visible=false;
					}
					
				}
				else
				{
					this.pnlPersonalCharacters.Visible=false;
				}
			}
			catch(Exception exception)
			{
				Brilabex.Admin.Framework.ExceptionHandler exceptionHandler=new Brilabex.Admin.Framework.ExceptionHandler();
				exceptionHandler.LogException(exception);
			}
			finally
			{
			}
		}
		#endregion

		#region buildFormalQualification
		/// <summary>
		/// A non-empty list sets pnlQualificaton visible explicitly. An empty list leaves the panel
		/// at its markup setting.
		/// </summary>
		public void buildFormalQualification()
		{
			try
			{
				System.Collections.ArrayList formalQualificationList=null;
				formalQualificationList=(System.Collections.ArrayList)SciRecCommonSession.SciRecSession.GetCompanyItem("POSITION_QUALIFICATIONS",Session);
				
				if(null!=formalQualificationList)
				{
					if(formalQualificationList.Count>0)
					{
						this.rptFormalQualification.DataSource=formalQualificationList;
						this.rptFormalQualification.DataBind();
						this.pnlQualificaton.Visible=true;
					}
				}
				else
				{
					this.pnlQualificaton.Visible=false;
				}
			}
			catch(Exception exception)
			{
				Brilabex.Admin.Framework.ExceptionHandler exceptionHandler=new Brilabex.Admin.Framework.ExceptionHandler();
				exceptionHandler.LogException(exception);
			}
			finally
			{
			}
		}		
		#endregion

		#region buildHCompensation
		/// <summary>
		/// Only the first PositionBenefits in COMPANY_COMPENSATION is shown. An empty list throws
		/// on index 0; the error is logged and all labels stay unchanged.
		/// </summary>
		public void buildHCompensation()
		{
			try
			{
				PositionBenefits objCompensation=null;
				arrayCompensation=(System.Collections.ArrayList)SciRecCommonSession.SciRecSession.GetCompanyItem("COMPANY_COMPENSATION",Session);
				if(null!=arrayCompensation)
				{
					objCompensation=(PositionBenefits)arrayCompensation[0];
					// Zero amounts and null or empty text leave their labels at the markup default
					// instead of showing 0.
					if(0!=objCompensation.AnnualBaseSalary)
					{
						lblSalaryRang.Text=Convert.ToString(objCompensation.AnnualBaseSalary);
					}
					if(null!=objCompensation.CurrencyName)
					{
						lblCurrencyName.Text=Convert.ToString(objCompensation.CurrencyName);
					}
					if(0!=objCompensation.OverMonths)
					{
						lblOverMonths.Text=Convert.ToString(objCompensation.OverMonths);
					}
					if(0!=objCompensation.FixedBonus)
					{
						lblFixedBonus.Text=Convert.ToString(objCompensation.FixedBonus); 
					}
					if(0!=objCompensation.VariableBonusRate)
					{
						// The rate is shown with a percent sign, so 15 displays as "15%".
						lblBonusVariable.Text=Convert.ToString(objCompensation.VariableBonusRate)+"%";
					}
					if(null!=objCompensation.VariableBonusBasisName)
					{
						lblVariableBonusBasisName.Text=Convert.ToString(objCompensation.VariableBonusBasisName);
					}
					if(string.Empty!=objCompensation.Housing)
					{
						lblHousing.Text=Convert.ToString(objCompensation.Housing);
					}
					if(0!= objCompensation.FixedCashAllowance)
					{
						lblCashAllowance.Text=Convert.ToString(objCompensation.FixedCashAllowance);
					}
					if(0!=objCompensation.VariableCashAllowance)
					{
						lblCashAllowVariable.Text=Convert.ToString(objCompensation.VariableCashAllowance);
					}
					if(0!=objCompensation.HousingAllowance)
					{
						lblHousingAllowance.Text=Convert.ToString(objCompensation.HousingAllowance);
					}
					if(string.Empty!=objCompensation.OptionStockPlan)
					{
						lblStockOptionPlan.Text=Convert.ToString(objCompensation.OptionStockPlan);
					}
					if(objCompensation.IsMedInsurance)
					{
						lblMedical.Text="Medical";
					}
					if(objCompensation.IsDentalInsurance)
					{
						lblDental.Text="Dental";
					}
					if(objCompensation.IsLifeInsurance)
					{
						lblLife.Text="Life";
					}
					if(objCompensation.IsDisabilityInsurance)
					{
						lblDisability.Text="Disability";
					}
					if(	null != objCompensation.Notes )
					{
						if (string.Empty!=objCompensation.Notes)
						{
							lblOtherBenefits.Text=Server.HtmlEncode(objCompensation.Notes);	
						}
					}
				}
				else
				{
					pnlHCompensation.Visible=false;
				}
			}
			catch(Exception exception)
			{
				Brilabex.Admin.Framework.ExceptionHandler exceptionHandler=new Brilabex.Admin.Framework.ExceptionHandler();
				exceptionHandler.LogException(exception);
			}
		}
		#endregion
				
		protected void rptFormalQualification_Display()
		{
		}

		/// <summary>
		/// Page_Load is private and is attached to Load only through InitializeComponent.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}

	}
}
