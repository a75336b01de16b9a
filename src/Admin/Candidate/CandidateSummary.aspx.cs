using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SciRec.CommonClasses;
using SciRec.CommonClasses.SciRecCommonSession;
using Brilabex.Admin.Biz.Entity;
using Priremex.SciRec.DataAccess.MainDAL;
using SciRec.DBUtils;
using System.Collections;

namespace Admin.Candidate
{
	/// <summary>
	/// Summary description for CandidateSummary.
	/// </summary>
	public class CandidateSummary : System.Web.UI.Page
	{
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label candidateName;
		protected System.Web.UI.WebControls.Label candidateEmail;
		protected System.Web.UI.WebControls.Label candidatePassword;
		protected System.Web.UI.WebControls.Label candidateRegistrationDate;
		protected System.Web.UI.WebControls.LinkButton viewSciRecResume;
		protected System.Web.UI.WebControls.LinkButton viewUploadedResume;
		protected System.Web.UI.WebControls.LinkButton viewApplicationHistory;
		protected System.Web.UI.WebControls.Panel pnlSciRecResume;
		protected System.Web.UI.WebControls.Panel pnlUploadedResume;
		protected System.Web.UI.WebControls.Panel pnlJobApplicationHistory;
		protected System.Web.UI.HtmlControls.HtmlGenericControl frame1;
		protected Admin.Controls.CandidateAppliedJobHistory jobHistory1;
		/// <summary>
		/// Rebuilt on every request, since each request gets a new page instance. Page_Load fills
		/// it from the query string or from session.
		/// </summary>
		int candidateSid = 0;
		/// <summary>
		/// Starts as true on every request. Only setupViewUploadedResume clears it, and Page_Load
		/// reaches that through setupTitlePart before any click handler runs.
		/// </summary>
		private bool hasUploadedResume = true;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.DropDownList ddlSubmitStatus;
		protected System.Web.UI.WebControls.Panel pnlError;
		protected System.Web.UI.WebControls.Label lblErrorMsg;
		protected System.Web.UI.WebControls.HyperLink lnkDetail;
		protected System.Web.UI.HtmlControls.HtmlGenericControl currentRewardBalance;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(Convert.ToString(Session["SeniorAdmin"])=="false")
			{
				// Convert.ToString turns a missing session value into an empty string, so only the
				// exact text "false" switches to the lite menu.
				menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
			}

			// On first load the sid comes from the query string, and only a positive value is
			// saved. Postbacks read it back from session.
			if(!IsPostBack)
			{
				candidateSid = GetCandidateSidFromQueryString();
				if(candidateSid > 0)
					SciRecSession.SetCandidateItem("CANDIDATE_SID",Session,candidateSid);
			}
			else
				candidateSid = Convert.ToInt32(SciRecSession.GetCandidateItem("CANDIDATE_SID",Session));

			// Runs on postbacks too, so the labels, the balance and the uploaded-resume state are
			// rebuilt before event handlers fire.
			setupTitlePart("en-US");
			if(!IsPostBack)
			{
				setupSubmitStatus();
				setupRewards();
				CandidateDAL oCandidateDAL = new CandidateDAL();
				ArrayList arr = oCandidateDAL.GetCandidateRTP(candidateSid,"");
				if(arr.Count>0)
				{
					Brilabex.Admin.Biz.Entity.RewardPartner rp=(Brilabex.Admin.Biz.Entity.RewardPartner)arr[0];
				}
			}
			jobHistory1.candidateSid = candidateSid;
		}
		private void setupRewards()
		{
			System.Data.DataSet dsRewards= SciRec.DBUtils.RewardPartnerDBUtil.BrowseRewardPartner();
			System.Data.DataView dv=null;
			if(dsRewards!=null)
			{
				dv=new DataView(dsRewards.Tables[0]);
				dsRewards.Dispose();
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
			this.viewSciRecResume.Click += new System.EventHandler(this.viewSciRecResume_Click);
			this.viewUploadedResume.Click += new System.EventHandler(this.viewUploadedResume_Click);
			this.viewApplicationHistory.Click += new System.EventHandler(this.viewApplicationHistory_Click);
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Returns -1 when the value is empty or cannot be parsed. A missing canSid gives null,
		/// which Convert.ToInt32 turns into 0. Parse errors go to ErrorHandler, not to the caller.
		/// </summary>
		public int GetCandidateSidFromQueryString()
		{
			int candidateSid = -1;
			string candidateSidString = string.Empty;
			try
			{
				candidateSidString = Request.QueryString.Get("canSid");
				if(string.Empty!=candidateSidString)
				{
					candidateSid = Convert.ToInt32(candidateSidString);
				}
			}
			catch(Exception excp)
			{
				ErrorHandler.HandleError(excp);
			}
			return candidateSid;
		}
		private void viewSciRecResume_Click(object sender, System.EventArgs e)
		{
			try
			{
				ShowPanel_Error(false);
				ShowPanel_ResumeSummary(true);
				ShowPanel_UploadedResume(false);
				ShowPanel_ApplicationHistory(false);
			}
			catch(Exception excp)
			{
				bool[] EnabledLinks = {true,false,false} ;
				ShowPanel_Error(true, excp.Message, EnabledLinks);
			}
		}
		private void viewUploadedResume_Click(object sender, System.EventArgs e)
		{
			string ResumeUrl = "";
			try
			{
				ShowPanel_Error(false);
				ShowPanel_ResumeSummary(false);
				ShowPanel_ApplicationHistory(false);

				SciRec.BusinessRules.CandidateUploadResume oUlpResume = new SciRec.BusinessRules.CandidateUploadResume();
				// On failure ResumeUrl carries the message. It is thrown so the catch below shows
				// it in the error panel.
				if ( oUlpResume.GetResumeUrl(candidateSid, false, ref ResumeUrl,this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower()) == false)
				{
					ShowPanel_UploadedResume(false);
					throw new Exception(ResumeUrl);
				}
				ShowPanel_UploadedResume(true);
				frame1.Visible = true;
				frame1.Attributes["src"] = ResumeUrl;
			}
			catch(Exception excp)
			{
				// ShowPanel_Error ignores index 0. Here index 1 disables the summary link, and
				// indices 2 and 3 enable the upload and history links.
				bool[] EnabledLinks = {false,true,true,true} ;
				ShowPanel_Error(true, excp.Message, EnabledLinks);
			}
		}
		private void viewApplicationHistory_Click(object sender, System.EventArgs e)
		{
			try
			{
				ShowPanel_Error(false);
				ShowPanel_ResumeSummary(false);
				ShowPanel_UploadedResume(false);
				ShowPanel_ApplicationHistory(true);
			}
			catch(Exception excp)
			{
				bool[] EnabledLinks = {false,false,true} ;
				ShowPanel_Error(true, excp.Message, EnabledLinks);
			}
		}
		private void ShowPanel_ResumeSummary(bool bVisible)
		{
			if(bVisible)
				viewSciRecResume.Enabled = false;
			else
				viewSciRecResume.Enabled = true;

			pnlSciRecResume.Visible = bVisible;
		}
		private void ShowPanel_UploadedResume(bool bVisible)
		{
			// If the saved path lookup failed, the link and panel are left as
			// setupViewUploadedResume set them.
			if(hasUploadedResume)
			{
				if(bVisible)
					viewUploadedResume.Enabled = false;
				else
				{
					// Re-enabled only when setupViewUploadedResume found an uploaded resume name.
					// "No Resume Uploaded" keeps the link disabled.
					if(viewUploadedResume.Text=="Click Here")
					viewUploadedResume.Enabled = true;
				}
				pnlUploadedResume.Visible = bVisible;
			}
		}
		private void ShowPanel_ApplicationHistory(bool bVisible)
		{
			if(bVisible)
				viewApplicationHistory.Enabled = false;
			else
				viewApplicationHistory.Enabled = true;

			pnlJobApplicationHistory.Visible = bVisible;
		}
		private void ShowPanel_Error(bool bVisible, string ErrorMessage, bool[] EnabledLinks)
		{
			if (bVisible)
			{
				//set error message
				lblErrorMsg.Text = ErrorMessage.Replace("\n","<BR>&nbsp;");
				//enable links
				for (int i = 0; i < EnabledLinks.Length; i++)
				{
					bool bLinkState = EnabledLinks[i];
					// Only indices 1 to 3 map to links, and index 0 is skipped. A three-element
					// array therefore never touches the history link.
					switch (i)
					{
						case 1: //"viewResume" link
							viewSciRecResume.Enabled = bLinkState;
							break;
						case 2: //"viewUploadedResume" link
							viewUploadedResume.Enabled = bLinkState;
							break;
						case 3: //"viewApplicationHistory" link
							viewApplicationHistory.Enabled = bLinkState;
							break;
					}
				}
			}
			pnlError.Visible = bVisible;
		}
		/// <summary>
		/// Only hides the error panel; passing true does nothing.
		/// </summary>
		private void ShowPanel_Error(bool bVisible)
		{
			if (!bVisible)
				pnlError.Visible = false;
		}

		/// <summary>
		/// The value "1" maps to Pending and any other value to Open. The database and the session
		/// copy are updated only when the selection differs from the stored status.
		/// </summary>
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			Brilabex.Admin.Biz.Entity.Candidate candidate  = (Brilabex.Admin.Biz.Entity.Candidate)SciRec.CommonClasses.SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE", Session);
		
			// No Changes.  we don't need to call the database to update status.
			if(Convert.ToInt32(ddlSubmitStatus.SelectedValue)!=candidate.status)
			{
				if(ddlSubmitStatus.SelectedValue=="1")
				{
					candidate.status=(int)Brilabex.Admin.Biz.Entity.Candidate.Status.Pending;
				}
				else
				{
					candidate.status=(int)Brilabex.Admin.Biz.Entity.Candidate.Status.Open;
				}
				CandidateDBUtil.UpdateCandidateStatus(candidate,false);
				// Stored back so later comparisons and setupSubmitStatus see the new status.
				SciRec.CommonClasses.SciRecCommonSession.SciRecSession.SetCandidateItem("CANDIDATE",Session,candidate);
			}
		}
		private void setupTitlePart(string lingo)
		{
			//--Candidate Infomation
			RetrieveCandidateInfo rci = new RetrieveCandidateInfo(Session);
			rci.retrieveCandidate(candidateSid, lingo);

			Brilabex.Admin.Biz.Entity.Candidate objCandidate = (Brilabex.Admin.Biz.Entity.Candidate)SciRec.CommonClasses.SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE",Session);

			candidateName.Text = objCandidate.fullName;
			candidateEmail.Text = objCandidate.emailAddress;
			candidatePassword.Text = "********";
			candidateRegistrationDate.Text = objCandidate.CreatedDate.ToShortDateString();

			//--Current Reward Balance
			string curBalance = getBalance();
			currentRewardBalance.InnerText = curBalance;

			//--Upload Resume
			setupViewUploadedResume();
		}
		/// <summary>
		/// Returns null when the candidate has no reward row. Only the first row is used.
		/// </summary>
		private string getBalance()
		{
			ArrayList reward = OpenJobStatusDBUtil.GetCandidateReward(this.candidateSid,true);
			if(reward.Count==0)
				return null;
			
			RewardBalance rewardBalance = ((RewardBalance)reward[0]);
			string balance = rewardBalance.Balance;
			reward.Clear();
			return balance;
		}
		
		/// <summary>
		/// Defaults are set first, so a missing status row or an empty original name leaves the
		/// link disabled.
		/// </summary>
		private void setupViewUploadedResume()
		{
			viewUploadedResume.Text = "No Resume Uploaded";
			viewUploadedResume.Enabled = false;

			string lingo = this.GetGlobalResourceObject("Resources", "Lingo").ToString();
			ArrayList  CandidateResumeUploadStatusArray = 
									SciRec.DBUtils.CandidateResumeUploadStatusDBUtils.GetCandidateResumeUploadStatus(candidateSid,lingo);
			if (CandidateResumeUploadStatusArray.Count >0)
			{
				CandidateResumeUploadStatusEntity oCandidateResumeUploadStatus = (CandidateResumeUploadStatusEntity)CandidateResumeUploadStatusArray[0]; 
				if (oCandidateResumeUploadStatus.OriginalResumeName.Length>0)
				{
					viewUploadedResume.Text = "Click Here";
					SciRec.BusinessRules.CandidateUploadResume oUlpResume = new SciRec.BusinessRules.CandidateUploadResume();
					string sResumeUrl="";
					// If the saved file path cannot be resolved, the link reads "Click Here" but
					// stays disabled.
					if (oUlpResume.GetResumeSavedPath(candidateSid, false, ref sResumeUrl,this.GetGlobalResourceObject("Resources", "Lingo").ToString().ToLower()))
						viewUploadedResume.Enabled = true;
					else
						hasUploadedResume=false;
				}
			}
		}
		private void setupSubmitStatus()
		{
			Brilabex.Admin.Biz.Entity.Candidate objCandidate = (Brilabex.Admin.Biz.Entity.Candidate)SciRec.CommonClasses.SciRecCommonSession.SciRecSession.GetCandidateItem("CANDIDATE",Session);
			// Cleared first because a DropDownList throws when more than one item is selected.
			// Items "0" and "1" must exist, or FindByValue returns null and the next line throws.
			ddlSubmitStatus.ClearSelection();
			if(objCandidate.status==(int)Brilabex.Admin.Biz.Entity.Candidate.Status.Pending)
			{
				ddlSubmitStatus.Items.FindByValue("1").Selected = true;
			}
			else
			{
				ddlSubmitStatus.Items.FindByValue("0").Selected = true;		
			}
		}
	
	}
}
