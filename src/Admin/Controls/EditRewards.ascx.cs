/*
 * Shows one position's details and reward value, and saves a new reward for it. On first load it
 * takes PositionID from the query string and stores it in ViewState. It then loads the position
 * through RetrieveCompanyInfo and reads a Position from the session item "POSITION" to fill the
 * labels. On save it reads the stored id back, parses the reward and calls updateJobReward with
 * the calculate flag, then redirects to the job summary. Exceptions in either step are logged and
 * not rethrown.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Framework;
using Brilabex.Admin.Biz.Entity;
using SciRec.CommonClasses;
using SciRecCommonSession = SciRec.CommonClasses.SciRecCommonSession;

namespace Admin.Controls
{
	/// <summary>
	///		Summary description for EditRewards.
	/// </summary>
	public class EditRewards : System.Web.UI.UserControl
	{
		protected SciRec.CommonClasses.RetrieveCompanyInfo companyInfoObj = null;
		
		protected System.Web.UI.WebControls.Label lblPositionID;
		protected System.Web.UI.WebControls.Label lblPositionName;
		protected System.Web.UI.WebControls.Label lblCompanyName;
		protected System.Web.UI.WebControls.Label lblSubmitter;
		protected System.Web.UI.WebControls.Label lblStatus;
		protected System.Web.UI.WebControls.TextBox txtJobReward;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.Label lblPostingDate;

		protected System.Web.UI.WebControls.RadioButton rdoNoCalculate;
		protected System.Web.UI.WebControls.RadioButton rdoCalculate;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.HtmlControls.HtmlGenericControl saveOption;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
			
				// Get the parameters from the URL query
				string strPositionID = string.Empty;
				strPositionID = Request.QueryString.Get("PositionID");
				int sid = 0;
				
				if(strPositionID != null && strPositionID != string.Empty)
				{
					sid = int.Parse(strPositionID);
				}
			
				// The id is kept as a string in ViewState because this block runs only on the
				// first request, and btnSave_Click reads it back on postback. A missing or empty
				// PositionID stores "0".
				this.ViewState["positionSid"] = sid.ToString();
				
				companyInfoObj = new RetrieveCompanyInfo(Session); 
				
				// The position is loaded only for a positive id. With 0, the session's "POSITION"
				// item is read as it already stands.
				if (sid > 0) 
				{ 
					companyInfoObj.RetrieveEntirePosition(sid, "en-US"); 
				}

				Position position = null;
				try
				{
					position = (Position) SciRecCommonSession.SciRecSession.GetCompanyItem("POSITION", Session);
					if(null != position)
					{
						lblPostingDate.Text = position.CreationDate.ToString();
						lblPositionID.Text = position.Sid.ToString();
						if(position.SummaryPositionTitle != string.Empty)
						{
							lblPositionName.Text = position.SummaryPositionTitle;
						}
						else
						{
							lblPositionName.Text = position.positionName;
						}
					
						lblCompanyName.Text = position.CompanyName;
						lblSubmitter.Text = position.CreatedBy_firstName.Trim();

						// The middle name is added only when it is not blank, so "Ann", " ", "Lee"
						// gives "Ann Lee".
						if(position.CreatedBy_middleName.Trim().Length > 0)
							lblSubmitter.Text += " " + position.CreatedBy_middleName.Trim();
						lblSubmitter.Text += " " + position.CreatedBy_lastName.Trim();

						lblStatus.Text = position.Status;
						// A BaseValue of 0 leaves the box empty, preselects the calculate option
						// and hides saveOption.
						if(position.BaseValue == 0)
						{
							txtJobReward.Text = "";
							rdoCalculate.Checked = true;
							saveOption.Visible = false;
						}
						else
						{
							txtJobReward.Text = position.BaseValue.ToString();
						}
					}
				}
				catch(Exception ex)
				{
					ExceptionHandler logger = new ExceptionHandler();
					logger.LogException(ex);
				}
				finally {}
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
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Page.IsValid relies on RegularExpressionValidator1; an empty box is flagged through
			// that validator and nothing is saved.
			if(this.Page.IsValid)
			{
				// Whitespace-only input passes the validator, so it is marked invalid here to show
				// its message.
				if(txtJobReward.Text.Trim() == string.Empty)
				{
					RegularExpressionValidator1.IsValid = false;
					return;
				}
				try
				{
					// The saved id comes from ViewState, not from the session position.
					int positionSid = int.Parse(this.ViewState["positionSid"].ToString());
					decimal jobReward = decimal.Parse(txtJobReward.Text);
					
					Position position = null;
				
					position = (Position) SciRecCommonSession.SciRecSession.GetCompanyItem("POSITION", Session);
					if(null != position)
					{
						bool calInd = false;
						// The flag is true only when rdoCalculate is checked.
						if(rdoCalculate.Checked)
							calInd = true;
						
						SciRec.DBUtils.CompanyDBUtil.updateJobReward(positionSid, jobReward, calInd);
					}

					// redirect to job Summary
					Response.Redirect("JobSummary.aspx?positionSid=" + positionSid.ToString(), false);

				}
				catch(Exception ex)
				{
					// A parse or update failure is logged and skips the redirect, so the user
					// stays on this control.
					ExceptionHandler logger = new ExceptionHandler();
					logger.LogException(ex);
				}
				finally {}
			}
		}
	}
}
