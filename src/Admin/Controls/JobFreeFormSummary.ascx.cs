using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using SciRec.DBUtils;
using Brilabex.Admin.Framework;
using System.Collections;
using System.Web.UI.WebControls;
using SciRecCommonSession = SciRec.CommonClasses.SciRecCommonSession;


namespace Admin.Controls
{
	/// <summary>
	/// Shows the short summary, company logo and candidate login link for the position in the
	/// positionSid query string. The control is filled only on the first request.
	/// </summary>
	public class JobFreeFormSummary : System.Web.UI.UserControl
	{

    protected System.Web.UI.WebControls.Image imgCompanyLogo;
    protected System.Web.UI.WebControls.Label lblJobTitle;
    protected System.Web.UI.WebControls.Label CompDesc;
    protected System.Web.UI.WebControls.Label lblCompDescrip;
    protected System.Web.UI.WebControls.Label lblPosnGoals;
    protected System.Web.UI.WebControls.Label lblResponsibilities;
    protected System.Web.UI.WebControls.Label lblQualifReq;
    protected System.Web.UI.WebControls.Label lblRequirements;
    protected System.Web.UI.WebControls.Label lblOtherInfo;
    protected System.Web.UI.WebControls.Label lblOther;
    protected System.Web.UI.WebControls.Label lblUrl;
    protected System.Web.UI.WebControls.Label lnkURL;
    protected DynamicImage dynamicImage;
    public System.Drawing.Bitmap CompanyLogo = null;

    private int positionId = GlobalDefinedConstants.ZERO;

		private void Page_Load(object sender, System.EventArgs e)
		{
      string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
      if (!IsPostBack)
      {
        string JobPositionSid = string.Empty;
        JobPositionSid = Request.QueryString.Get("positionSid");

        // A missing parameter gives null, which is not string.Empty, so this block still runs.
        // Convert.ToInt32(null) then yields 0, and getShortSummary returns null. A non-numeric
        // value throws FormatException.
        if (string.Empty != JobPositionSid)
        {
          positionId = Convert.ToInt32(JobPositionSid);
          System.Collections.ArrayList arr = null;
          ShortJobSummary objShortJobSummary = null;
          string strPosName = null;

          // The session title is only a fallback. It is replaced below when the summary carries a
          // position name.
          strPosName =(string) SciRecCommonSession.SciRecSession.GetCompanyItem("POSITION_NAME",this.Session);
          lblJobTitle.Text = strPosName;

          objShortJobSummary = getShortSummary(lingo);

          if (null != objShortJobSummary)
          {
            arr = CompanyDBUtil.RetrieveCompany(objShortJobSummary.CompanyId, lingo);

            if (null != arr)
            {
              // Only the first company row is used; an empty non-null list throws.
              Company objCompany = (Company)arr[0];
              SciRecCommonSession.SciRecSession.SetCompanyItem("COMPANY_LOGO", this.Session, objCompany.Logo);
              if (null != objCompany.Logo)
              {
                // The logo bytes must deserialize to a Bitmap, or the cast throws
                // InvalidCastException.
                object obj = SerializationHelper.ByteArrayToObject((System.Data.SqlTypes.SqlBinary)objCompany.Logo);
                CompanyLogo = (System.Drawing.Bitmap)obj;
                dynamicImage.BitmapImage = CompanyLogo;
				dynamicImage.Visible = true;
              }
            }
          
            if (null != objShortJobSummary.Position)
            {
              lblJobTitle.Text = objShortJobSummary.Position;
              
            }
            if (null != objShortJobSummary.CompDescription)
            {
              lblCompDescrip.Text = objShortJobSummary.CompDescription;
              
            }
            if (null != objShortJobSummary.GoalsAndRequirements)
            {
              lblResponsibilities.Text = objShortJobSummary.GoalsAndRequirements;
              
            }
            if (null != objShortJobSummary.QualificationAndRequirement)
            {
              lblRequirements.Text = objShortJobSummary.QualificationAndRequirement;
              
            }
            if (null != objShortJobSummary.OtherInfo)
            {
              lblOther.Text = objShortJobSummary.OtherInfo;
              
            }
            // The link uses the summary's PositionId rather than the query string, plus the
            // SiteURL setting. It is shown as label text.
            lnkURL.Text = Brilabex.Admin.Framework.Environment.GetSetting("SiteURL") + "/En/UI/candidate/CandidateLoginForm.aspx?positionSid=" + objShortJobSummary.PositionId;
           
          }
        }
      }
		}


    /// <summary>
    /// Returns null when positionId is not positive or no row comes back. Only the first row is
    /// used.
    /// </summary>
    private Brilabex.Admin.Biz.Entity.ShortJobSummary getShortSummary(string  lingo)
    {
      System.Collections.ArrayList arr = null;
      Brilabex.Admin.Biz.Entity.ShortJobSummary objShortJobSummary = null;
      if (positionId > 0 ) 
      {
        arr = CompanyDBUtil.retrieveShortJobSummary(positionId , lingo);
        if (null != arr)
        {
          objShortJobSummary = (Brilabex.Admin.Biz.Entity.ShortJobSummary)arr[0];
        }
      }
      return objShortJobSummary;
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


	}
}
