/*
 * Shows one candidate's reward balance and lets the administrator mark rewards as issued. On the
 * first request Page_Load takes the candidate id from the query string, keeps it in ViewState,
 * hands it to RewardBalance1 and fills the labels from OpenJobStatusDBUtil.GetCandidateReward. The
 * issue button reads the id back from ViewState, calls OpenJobStatus_Update and redirects to the
 * reconciliation page. ShowRewardBalance and ShowCandidate redirect using a link button's
 * CommandArgument, and failures go to ErrorHandler.HandleError.
 */
namespace Admin.Job
{
	#region using
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using System.Security.Cryptography;
	using System.Web.Security;
	using SciRec.DBUtils;
	using SciRec.CommonClasses;
	using BrilaBex.DBUtils;
	using BrilaBex.CommonClasses;
	using ErrorHandler = SciRec.CommonClasses.ErrorHandler;
	#endregion

	/// <summary>
	/// Summary description for RewardBalance.
	/// </summary>
	public class RewardBalance : System.Web.UI.Page
	{
		#region Constants
		const int POSITION_COLUMN = 0;
		const int CANDIDATE_COLUMN = 4;
		const int MEMBERSHIP_COLUMN = 6;
		const int REMIND_COLUMN = 7;
		const int RECONCILE_COLUMN = 15;
		const string HYPHEN = "--";
		const string EMPTY = "";
		const string RECONCILE = "Reconcile";
		const string REMIND = "Remind";

		public const string OctopusMemberCredentials = "~/UI/candidate/octopus/OctopusMemberCredentials.aspx";	

		#endregion

		#region Controls
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.Label lblCandidateName;
		protected System.Web.UI.WebControls.Label lblCandidateID;
		protected System.Web.UI.WebControls.Label lblEmail;
		protected System.Web.UI.WebControls.Label lblBalance;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnIssueRewards;
		protected Admin.Controls.RewardBalance RewardBalance1;
		protected System.Web.UI.HtmlControls.HtmlControl reconcile;
		#endregion

		#region Methods
		#region Page Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs only on the first request; postbacks get the candidate id back from ViewState
			// instead.
			if ( !IsPostBack )
			{
				try
				{
					string reconcileParm = "";
					// Positional lookup: the first query parameter is used whatever its name, so
					// ?canSid=42 yields "42".
					string parm = Request.QueryString[0];

					// Kept as a string so btnIssueRewards_ServerClick can recover it on postback,
					// when this block is skipped.
					this.ViewState["candidateID"] = parm;
					RewardBalance1.CandidateID =int.Parse(parm);

					if (Request.QueryString.Count > 1)
						reconcileParm = Request.QueryString[1];

					// Only an exact "1" as the second parameter hides the reconcile element; a
					// missing one leaves it shown.
					if ("1" == reconcileParm)
					{
						reconcile.Visible = false;
					}

					ArrayList rewards = OpenJobStatusDBUtil.GetCandidateReward(int.Parse(parm),true);
					Brilabex.Admin.Biz.Entity.RewardBalance reward = null;

					// Only the first record is displayed; with none, the labels keep their markup
					// values.
					if ( rewards.Count > 0 )
					{
						reward = ( Brilabex.Admin.Biz.Entity.RewardBalance ) rewards[ 0 ];
						lblCandidateID.Text = reward.Sid.ToString();
						lblCandidateName.Text = reward.Name;
						lblEmail.Text = reward.Email;
						lblBalance.Text = reward.Balance;

					}
				}
				catch (Exception ex)
				{
					ErrorHandler.HandleError(ex);
				}

			}
		}
		#endregion
		#region Show Methods
		/// <summary>
		/// ShowRewardBalance
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		public void ShowRewardBalance(object source, System.EventArgs e ) 
		{
			LinkButton lb = ( LinkButton ) source;
			string sid = lb.CommandArgument;
			// CommandArgument carries the sid, so "42" gives the application path followed by
			// /Job/RewardBalance.aspx?canSid=42.
			string url = Request.ApplicationPath + "/Job/RewardBalance.aspx?canSid=" + sid ;
			Response.Redirect( url, false );
	
		}
		/// <summary>
		/// ShowCandidate
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		public void ShowCandidate(object source, System.EventArgs e ) 
		{
			LinkButton lb = ( LinkButton ) source;
			string sid = lb.CommandArgument;
			string url = Request.ApplicationPath + "/Candidate/CandidateSummary.aspx?canSid=" + sid ;
			Response.Redirect( url, false );
		}
		#endregion
		#endregion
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnIssueRewards.ServerClick += new System.EventHandler(this.btnIssueRewards_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#region Button Click Events
		private void btnIssueRewards_ServerClick(object sender, System.EventArgs e)
		{
			try 
			{
				// A non-numeric or missing ViewState value throws here and goes to the catch below
				// without updating anything.
				int candidateID = int.Parse(this.ViewState["candidateID"].ToString());
				RewardBalance1.CandidateID =candidateID;
	
				OpenJobStatusDBUtil.OpenJobStatus_Update(candidateID,true);

				string url = Request.ApplicationPath + "/Job/RewardsReconciliation.aspx" ;
				// Passing false keeps Redirect from ending the request with a
				// ThreadAbortException, which this catch would otherwise receive.
				Response.Redirect( url, false );
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}
		#endregion
	}
}
