using System;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Framework;
using SciRec.CommonClasses;
using SciRec.DBUtils;
using SciRecCommonSession = SciRec.CommonClasses.SciRecCommonSession;

namespace Admin.Controls
{
	/// <summary>
	/// Read-only view of a job posting's requirements. The Bind methods read position data from
	/// session rather than querying it themselves.
	/// </summary>
	public class JobRequirementDisplay : System.Web.UI.UserControl
	{
    public const int ZERO = 0;
    protected string strChek;
    protected System.Web.UI.WebControls.Label lblCheck;
    protected System.Web.UI.WebControls.Label lblPositiontitle;
    protected System.Web.UI.WebControls.Label lblHiringComopanySize;
    protected System.Web.UI.WebControls.Label lblHiringDeptSize;
    protected System.Web.UI.WebControls.Label lblOrganizationEnvironment;
    protected System.Web.UI.WebControls.Label lblOrganizationSize;
    protected System.Web.UI.WebControls.Label lblOrganizationStyle;
    protected System.Web.UI.WebControls.Label lblOperationsCoverage;
    protected System.Web.UI.WebControls.Repeater rptIndustry;
    protected System.Web.UI.WebControls.Label lblIndustryType;
    protected System.Web.UI.WebControls.Label lblMarketSector;
    protected System.Web.UI.WebControls.Label lblDirectSupervisor;
    protected System.Web.UI.WebControls.Label lblNumberOfTotaReports;
    protected System.Web.UI.WebControls.Repeater rptGoalsResponsiblity;
    protected System.Web.UI.WebControls.Repeater rptQualificationPerChara;
    protected System.Web.UI.WebControls.Label lblProgressionProspect;
    protected System.Web.UI.WebControls.Label lblAnnualBaseSalary;
    protected System.Web.UI.WebControls.Label lblFixedBonus;
    protected System.Web.UI.WebControls.Label lblHousingAllowance;
    protected System.Web.UI.WebControls.Label lblStockOptionsPlan;
    protected System.Web.UI.WebControls.Repeater rptQualificationFormal;
    protected System.Web.UI.WebControls.Repeater rptQuaPerChara;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdSuperVisor;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdDirectFirstLineReport;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdDirectFirstLine;
    protected System.Web.UI.WebControls.CheckBox chkGeo;
    protected System.Web.UI.WebControls.CheckBox chkAnnualBaseSalary;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdGeo;
   protected System.Web.UI.HtmlControls.HtmlTableCell tdGeo1;
    protected System.Web.UI.WebControls.CheckBox chkDegreeName;
    protected System.Web.UI.WebControls.CheckBox chkCertificationName;
    protected System.Web.UI.WebControls.CheckBox chkGeog;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.CheckBox chkIndustry;
		protected System.Web.UI.WebControls.Repeater rptGeographicalCoverage;
  
		protected SciRec.CommonClasses.RetrieveCompanyInfo companyInfoObj = null;
    private Brilabex.Admin.Biz.Entity.Position objPosition = null;
    private Brilabex.Admin.Biz.Entity.PositionCompany objPositionCompany = null;
    private Brilabex.Admin.Biz.Entity.PositionBenefits objPositionBenefits = null;
    private Brilabex.Admin.Biz.Entity.PositionFilters objPositionFiltersRetrieve = null;
    private System.Collections.ArrayList arrList = null;
    private System.Collections.ArrayList arrGeographicalMarket = null;
    private System.Collections.ArrayList arrIndustryList = null;
    // Current selected JobPosting id  
    private int jobPositionSid = -1;
  
		private void Page_Load(object sender, System.EventArgs e)
		{
      // Read on every request, postbacks included, so rebuilding the GUI always uses the current
      // id.
      jobPositionSid = GetPositionSidFromQueryString();
      string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
      // Postbacks rebuild labels and repeaters from session but do not reload the position
      // filters.
      if (!IsPostBack)
      {
        try
        {
          RequiredMethodsToBuildGUI();
          arrList = RetriveEntityByPositionId(jobPositionSid, lingo);
          if (null != arrList)
          {
            // Only the first filter row is used. An empty non-null list throws, and the exception
            // is logged below.
            objPositionFiltersRetrieve = (PositionFilters) arrList[0];
            BuildGUIFromEntity( objPositionFiltersRetrieve);
          }
        }
        catch (Exception ex)
        {
          ExceptionHandler exceptionHandler = new ExceptionHandler();
          exceptionHandler.LogException(ex);
        }
      }
      else
      {
        RequiredMethodsToBuildGUI();
      }
		}

    private int GetPositionSidFromQueryString()
    {
      // -1 is returned when the parameter is non-numeric, after the FormatException is logged. A
      // missing parameter gives null, which is not string.Empty, so Convert.ToInt32(null) yields
      // 0, not -1.
      int positionSid = -1;
      string JobPositionSid = string.Empty;
      try
      {
        JobPositionSid = Request.QueryString.Get("positionSid");
        if (string.Empty != JobPositionSid)
        {
          positionSid  = Convert.ToInt32(JobPositionSid);
        }
      }
      catch (Exception ex)
      {
        ExceptionHandler exceptionHandler = new ExceptionHandler();
        exceptionHandler.LogException(ex);
      }
      return  positionSid;
    }
    
    private void RequiredMethodsToBuildGUI()
    {
      companyInfoObj = new RetrieveCompanyInfo(this.Session);
		  
			// The culture is fixed to "en-US", independent of the lingo used for the filters. This
			// call runs before the Bind methods, which read the position from session.
			companyInfoObj.RetrieveEntirePosition(jobPositionSid, "en-US");
      
      BindPositionObject();
      BindOrganizationDetails();
      BindCompensation();
      BindGoalsAndResponsibility();
      BindPersonalCharacter();
      BindFormalQualification();
    }

    /// <summary>
    /// Only the first three repeater rows map to IsGeographicalCoverage1 to 3; later rows are left
    /// as they are. Each row's template must contain chkGeog, or the assignment throws.
    /// </summary>
    private void BindSelectedGeographicalCheckBox(PositionFilters objPositionFilters)
    {
      int count =  rptGeographicalCoverage.Items.Count;
      for(int i = 0; i <= count - 1 ; i++)
      {
        CheckBox checkBoxChk = (CheckBox) rptGeographicalCoverage.Items[i].FindControl("chkGeog");
        if(i ==0)
        {
          if(objPositionFilters.IsGeographicalCoverage1)
          {
            checkBoxChk.Checked = true;
          }
          else 
          {
            checkBoxChk.Checked = false;
          }

        }
        if( i == 1 )
        {
          if(objPositionFilters.IsGeographicalCoverage2)
          {
            checkBoxChk.Checked = true;
          }
          else 
          {
            checkBoxChk.Checked = false;
          }
        }
        if (i == 2)
        {
          if(objPositionFilters.IsGeographicalCoverage3)
          {
            checkBoxChk.Checked = true;
          }
          else 
          {
            checkBoxChk.Checked = false;
          }
        }

      }

    }
    /// <summary>
    /// Same mapping as above, for IsIndustry1 to 3 and chkIndustry.
    /// </summary>
    private void BindSelectIndustryCheckBox(PositionFilters objPositionFilters)
    {
      int count =  rptIndustry.Items.Count;
      for(int i = 0; i <= count - 1 ; i++)
      {
        CheckBox  checkBoxChk = (CheckBox) rptIndustry.Items[i].FindControl("chkIndustry");
        if(i ==0)
        {
          if(objPositionFilters.IsIndustry1)
          {
            checkBoxChk.Checked = true;
          }
          else 
          {
            checkBoxChk.Checked = false;
          }

        }
        if( i == 1 )
        {
          if(objPositionFilters.IsIndustry2)
          {
            checkBoxChk.Checked = true;
          }
          else 
          {
            checkBoxChk.Checked = false;
          }
        }
        if (i == 2)
        {
          if(objPositionFilters.IsIndustry3)
          {
            checkBoxChk.Checked = true;
          }
          else 
          {
            checkBoxChk.Checked = false;
          }
        }

      }

    }
    private void BindPositionObject()
    {
      try
      {
        objPosition = (Position) SciRecCommonSession.SciRecSession.GetCompanyItem("POSITION", this.Session);
        if(null != objPosition)
        {
          if(string.Empty != objPosition.SummaryPositionTitle)
          {
            lblPositiontitle.Text = HttpUtility.HtmlEncode(objPosition.SummaryPositionTitle);
          } 
          else
          {
            lblPositiontitle.Text = string.Empty;
          }
        }
        else
        {
          lblPositiontitle.Text = string.Empty;
        }
        // Called even when no position was found; BuildReportingStructure returns at once for
        // null.
        BuildReportingStructure(objPosition);
      }
      catch (Exception ex)
      {
        ExceptionHandler exceptionHandler = new ExceptionHandler();
        exceptionHandler.LogException(ex);
      }
    }
    
    private void BuildReportingStructure(Position objPosition)
    {
      if(null == objPosition)
      {
        return;
      }
      if(string.Empty != objPosition.DirectSupervisor)
      {
        lblDirectSupervisor.Text = HttpUtility.HtmlEncode(objPosition.DirectSupervisor);
      }
      else
      {
         lblDirectSupervisor.Text = string.Empty;
      }
      // short.MinValue marks an unset count and is shown as empty; 0 is displayed as "0".
      if(short.MinValue != objPosition.NumTotalReports)
      {
        lblNumberOfTotaReports.Text = objPosition.NumTotalReports.ToString();
      }
      else
      {
        lblNumberOfTotaReports.Text = string.Empty;
      }
      // The cell is looked up by ID on every call and must exist in this control, or the first
      // report assignment throws.
      tdDirectFirstLine = (System.Web.UI.HtmlControls.HtmlTableCell) FindControl("tdDirectFirstLineReport");
      if(string.Empty != objPosition.FirstLineReports1)
      {
        // The first report replaces the cell content and later ones append, each HTML-encoded and
        // followed by <BR>. For example, reports 1 "Sales" and 3 "Ops" render as
        // "Sales<BR>Ops<BR>".
        tdDirectFirstLine.InnerHtml = HttpUtility.HtmlEncode(objPosition.FirstLineReports1) + "<BR>";
      }

      if(string.Empty != objPosition.FirstLineReports2)
      {
        tdDirectFirstLine.InnerHtml += HttpUtility.HtmlEncode(objPosition.FirstLineReports2) + "<BR>";
      }

      if(string.Empty != objPosition.FirstLineReports3)
      {
        tdDirectFirstLine.InnerHtml += HttpUtility.HtmlEncode(objPosition.FirstLineReports3) + "<BR>";
      }
      if(string.Empty != objPosition.FirstLineReports4)
      {
        tdDirectFirstLine.InnerHtml += HttpUtility.HtmlEncode(objPosition.FirstLineReports4) + "<BR>";
      }
      if(string.Empty != objPosition.FirstLineReports5)
      {
        tdDirectFirstLine.InnerHtml += HttpUtility.HtmlEncode(objPosition.FirstLineReports5) +"<BR>";
      }
      if(string.Empty != objPosition.FirstLineReports6)
      {
        tdDirectFirstLine.InnerHtml += HttpUtility.HtmlEncode(objPosition.FirstLineReports6) + "<BR>";
      }
      if(string.Empty != objPosition.FirstLineReports7)
      {
        tdDirectFirstLine.InnerHtml += HttpUtility.HtmlEncode(objPosition.FirstLineReports7) + "<BR>";
      }
      if(string.Empty != objPosition.FirstLineReports8)
      {
        tdDirectFirstLine.InnerHtml += HttpUtility.HtmlEncode(objPosition.FirstLineReports8) + "<BR>";
      }
      if(string.Empty != objPosition.FirstLineReports9)
      {
        tdDirectFirstLine.InnerHtml += HttpUtility.HtmlEncode(objPosition.FirstLineReports9) + "<BR>";
      }
      if(string.Empty != objPosition.FirstLineReports10)
      {
        tdDirectFirstLine.InnerHtml += HttpUtility.HtmlEncode(objPosition.FirstLineReports10) + "<BR>";
      }
      if(string.Empty != objPosition.NextPositionName)
      {
        lblProgressionProspect.Text = objPosition.NextPositionName;
      }
      else
      {
        lblProgressionProspect.Text = string.Empty;
      }
    }
    
    private void BindOrganizationDetails()
    {
      objPositionCompany    = (PositionCompany) SciRecCommonSession.SciRecSession.GetCompanyItem("POSITION_COMPANY", this.Session);
      if(null != objPositionCompany)
      {
        arrGeographicalMarket = objPositionCompany.ProvinceList;
        arrIndustryList = objPositionCompany.IndustryList;
        // Size codes run from largest (1) to smallest (5). Any other code, including 0, leaves the
        // label empty; the switches below follow the same rule.
        switch(objPositionCompany.Size)
        {
          case 1:
            lblHiringComopanySize.Text =  "Greater than 1000 Employees";
            break;
          case 2:
            lblHiringComopanySize.Text = "500-1000 Employees";
            break;
          case 3:
            lblHiringComopanySize.Text = "100-500 Employees";
            break;
          case 4:
            lblHiringComopanySize.Text = "50-100 Employees";
            break;
          case 5:
            lblHiringComopanySize.Text = "Under 50 Employees";
            break;
          default:
            lblHiringComopanySize.Text = string.Empty;
            break;
        }

        // The department size is shown as stored, including 0.
        lblHiringDeptSize.Text = Convert.ToString(objPositionCompany.NumOfEmployees);
        switch (objPositionCompany.Environment)
        {
          case 1:
            lblOrganizationEnvironment.Text = "Complex";
            break;
          case 2:
            lblOrganizationEnvironment.Text = "Simple";
            break;
          default:
            lblOrganizationEnvironment.Text = string.Empty;
            break;
        }
        switch (objPositionCompany.Stage)
        {
          case 1:
            lblOrganizationSize.Text = "Startup";
            break;
          case 2:
            lblOrganizationSize.Text = "Growth";
            break;
          case 3:
            lblOrganizationSize.Text = "Ongoing";
            break;
          case 4:
            lblOrganizationSize.Text = "Turnarround";
            break;
          default:
            lblOrganizationSize.Text = string.Empty;
            break;
        }
        switch (objPositionCompany.Style)
        {
          case 1:
            lblOrganizationStyle.Text = "Stable";
            break;
          case 2:
            lblOrganizationStyle.Text = "Dynamic";
            break;
          default:
             lblOrganizationStyle.Text = string.Empty;
            break;
        }
        switch (objPositionCompany.Coverage)
        {
          case 1:
            lblOperationsCoverage.Text = "Multinational (More than one country)";
            break;
          case 2:
            lblOperationsCoverage.Text = "National";
            break;
          case 3 :
            lblOperationsCoverage.Text = "Regional (Within one country)" ;
            break;
          default:
             lblOperationsCoverage.Text = string.Empty;
            break;
        }
        switch(objPositionCompany.TypeOfIndustry)
        {
          case 1:
            lblIndustryType.Text = "Product";
            break;
          case 2:
            lblIndustryType.Text = "Service";
            break;
          case 3:
            lblIndustryType.Text = "Product and Service";
            break;
          default:
            lblIndustryType.Text = string.Empty;
            break;
        }
        switch(objPositionCompany.MarketSector)
        {
          case 1:
            lblMarketSector.Text = "Government";
            break;
          case 2:
            lblMarketSector.Text = "Industrial";
            break;
          case 3:
            lblMarketSector.Text = "Consumer";
            break;
          default:
            lblMarketSector.Text = string.Empty;
            break;
        }
        
        // Repeaters are bound only for non-empty lists. Otherwise they keep the items restored
        // from view state, or stay empty on a first request.
        if(null != arrGeographicalMarket)
        {
          if(arrGeographicalMarket.Count > 0)
          {
            rptGeographicalCoverage.DataSource = arrGeographicalMarket;
            rptGeographicalCoverage.DataBind();
          }
        }
        if(null != arrIndustryList)
        {
          if(arrIndustryList.Count > 0)
          {
            rptIndustry.DataSource = arrIndustryList;
            rptIndustry.DataBind();
          }
        }
      }
    }

    private void BindCompensation()
    {
      System.Collections.ArrayList arrCompensationList = null;
      try
      {
        arrCompensationList = null;
        // A missing session entry leaves every compensation label as it was.
        arrCompensationList = (System.Collections.ArrayList) SciRecCommonSession.SciRecSession.GetCompanyItem("COMPANY_COMPENSATION", this.Session );
        if(null != arrCompensationList)
        {
          // Only the first benefits entry is shown. Amounts of 0 show as empty, so a zero amount
          // and an unset one look the same.
          objPositionBenefits = (PositionBenefits) arrCompensationList[0];
          if(0 != objPositionBenefits.AnnualBaseSalary)
          {
            lblAnnualBaseSalary.Text = objPositionBenefits.AnnualBaseSalary.ToString();
          }
          else
          {
            lblAnnualBaseSalary.Text = string.Empty;
          }
          if(0 != objPositionBenefits.FixedBonus)
          {
            lblFixedBonus.Text = objPositionBenefits.FixedBonus.ToString();
          }
          else
          {
            lblFixedBonus.Text = string.Empty;
          }
          if(0 != objPositionBenefits.HousingAllowance)
          {
            lblHousingAllowance.Text = objPositionBenefits.HousingAllowance.ToString();
          }
          else
          {
            lblHousingAllowance.Text = string.Empty;
          }
          // A null plan is not equal to string.Empty and is assigned as is. A Label with null text
          // renders nothing.
          if(string.Empty != objPositionBenefits.OptionStockPlan)
          {
            lblStockOptionsPlan.Text = objPositionBenefits.OptionStockPlan;
          }
          else
          {
            lblStockOptionsPlan.Text = string.Empty;
          }

        }
      }
      catch(Exception ex)
      {
         ExceptionHandler exceptionHandler = new ExceptionHandler();
        exceptionHandler.LogException(ex);
      }
    }

    private void BindGoalsAndResponsibility()
    {
      System.Collections.ArrayList arrGoalsResponsibility =null;

      arrGoalsResponsibility  = (System.Collections.ArrayList) SciRecCommonSession.SciRecSession.GetCompanyItem("COMPANY_OBJECTIVE_RESPONSIBILITY", this.Session);   
      // Same rule as the organization repeaters: bound only when the list is non-empty.
      if(null != arrGoalsResponsibility)
      {
        if(arrGoalsResponsibility.Count>0)
        {
          rptGoalsResponsiblity.DataSource  = arrGoalsResponsibility;
          rptGoalsResponsiblity.DataBind();
        }
      }
      
    }
    private void BindPersonalCharacter()
    {
      System.Collections.ArrayList arrPersonalCharacter = null;
      arrPersonalCharacter =(System.Collections.ArrayList) SciRecCommonSession.SciRecSession.GetCompanyItem("POSITIONCHARACTER", this.Session);
      if(null != arrPersonalCharacter)
      {
        if (arrPersonalCharacter.Count >0)
        {
          rptQuaPerChara.DataSource = arrPersonalCharacter ;
          rptQuaPerChara.DataBind();
        }
      }
    }
    
    private void BindFormalQualification()
    {
      try
      {
        System.Collections.ArrayList arrFormalQualification  = null;

        arrFormalQualification = new System.Collections.ArrayList();
        arrFormalQualification  = (System.Collections.ArrayList) SciRecCommonSession.SciRecSession.GetCompanyItem("POSITION_QUALIFICATIONS", this.Session);
        if(null != arrFormalQualification)
        {
          if(arrFormalQualification.Count > 0)
          {
            rptQualificationFormal.DataSource =  arrFormalQualification;
            rptQualificationFormal.DataBind();
          }
        }
      }
      catch(Exception ex)
      {
        ExceptionHandler exceptionHandler = new ExceptionHandler();
        exceptionHandler.LogException(ex);
      }
    }
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.rptGeographicalCoverage.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.rptGeographicalCoverage_ItemDataBound_1);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

    /// <summary>
    /// Copies each geography's GeogCoverageSid into the checkbox's Value attribute so the id can be
    /// read back from the row. Header, footer and separator rows are skipped because they carry no
    /// data item.
    /// </summary>
    private void rptGeographicalCoverage_ItemDataBound_1(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
    {
      object objBusinessObject = null;
      PositionCompanyGeographies objPositionCompanyGeographies = null;
      CheckBox chkGeog;

      try
      {
        switch(e.Item.ItemType)
        {
          case ListItemType.AlternatingItem:
          case ListItemType.Item:
            objBusinessObject = e.Item.DataItem;
            chkGeog = (CheckBox) e.Item.FindControl("chkGeog");
            if (null !=  objBusinessObject )
            {
              objPositionCompanyGeographies = (PositionCompanyGeographies) objBusinessObject;
              chkGeog.Attributes["Value"] = objPositionCompanyGeographies.GeogCoverageSid.ToString();
            }
            break;
        }
			}
      catch(Exception ex)
      {
        ExceptionHandler exceptionHandler = new ExceptionHandler();
        exceptionHandler.LogException(ex);
      }
    }

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Request.ApplicationPath + "/Job/JobPostingList.aspx");
		}

		/// <summary>
		/// Builds one filter per formal qualification row, and unchecked boxes give ZERO ids. A
		/// checked box with no Value attribute converts to 0. A non-numeric Value throws
		/// FormatException, which is logged, and the rows built so far are returned.
		/// </summary>
		private System.Collections.ArrayList QualificationRetrieveSelectCheck()
		{
			PositionQualificationFilters objPositionQualificationFilters = null;
			System.Collections.ArrayList arrListAntecende = null;

			try
			{
				int iFormalTotalQualificationCount = rptQualificationFormal.Items.Count;
				arrListAntecende = new System.Collections.ArrayList();
				
				for(int ilistRowIndex = 0; ilistRowIndex <= iFormalTotalQualificationCount -1; ilistRowIndex++)
				{
					objPositionQualificationFilters = new PositionQualificationFilters();
					CheckBox chkDegree  = (CheckBox) rptQualificationFormal.Items[ilistRowIndex].FindControl("chkDegreeName");
					if(chkDegree.Checked)
					{
						objPositionQualificationFilters.IsDegree = true;
						objPositionQualificationFilters.DegreeSid = Convert.ToInt32(chkDegree.Attributes["Value"]);
					}
					else
					{
						objPositionQualificationFilters.IsDegree = false;
						objPositionQualificationFilters.DegreeSid = GlobalDefinedConstants.ZERO;
					}

					CheckBox chkCertification = (CheckBox) rptQualificationFormal.Items[ilistRowIndex].FindControl("chkCertificationName");
					if(chkCertification.Checked)
					{
						objPositionQualificationFilters.IsProfCert = true;
						objPositionQualificationFilters.ProfCertId = Convert.ToInt32(chkCertification.Attributes["Value"]);
					}
					else
					{
						objPositionQualificationFilters.IsProfCert = false;
						objPositionQualificationFilters.ProfCertId = GlobalDefinedConstants.ZERO;
					}

					arrListAntecende.Add(objPositionQualificationFilters);
				}
			}
			catch(Exception ex)
			{
				ExceptionHandler exceptionHandler = new ExceptionHandler();
				exceptionHandler.LogException(ex);
			}
			return arrListAntecende;
		}

    /// <summary>
    /// Only checks for null and casts. An object of another type throws InvalidCastException, which
    /// is logged.
    /// </summary>
    public  void BuildGUIFromEntity(BaseBusinessObject objBusinessObject)
    {
      try
      {
        if(null == objBusinessObject)
        {
          return;
        }
        PositionFilters objPositionFilter = (PositionFilters) objBusinessObject;
      }
      catch(Exception ex)
      {
        ExceptionHandler exceptionHandler = new ExceptionHandler();
        exceptionHandler.LogException(ex);
      }
     }

    public void CreateEntity(BaseBusinessObject objBusinessObject)
    {
      
    }
    
    public void UpdateEntity(BaseBusinessObject objBusinessObject)
    {
      
    }

    public void DeleteEntity(int iPrimaryKey)
    {
      
    }
    
    /// <summary>
    /// Returns the raw list, or null when the lookup fails. Errors are logged rather than rethrown.
    /// </summary>
    public System.Collections.ArrayList RetriveEntityByPositionId(int iPositionSid,string lingo)
    {
      System.Collections.ArrayList arrResult = null;
      
      try
      {
        PositionFilters objFilters = null;
        arrResult   = CompanyDBUtil.RetrievePositionFilters(jobPositionSid,lingo);
        if(null != arrResult)
        {
          if(arrResult.Count > 0)
          {
            objFilters  = (PositionFilters) arrResult[0];
          }
        }
        
      }
      catch(Exception ex)
      {
        ExceptionHandler exceptionHandler = new ExceptionHandler();
        exceptionHandler.LogException(ex);
        }
      return arrResult;
    }

    public BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey)
    {
        return null;
    }




	}
}
