/*
 * Lists candidate rewards in a grid and links each row to the candidate's reward balance or
 * summary page. The grid is filled only on the first request. The two public handlers take the
 * candidate ID from the clicked LinkButton's CommandArgument and redirect with it as the canSid
 * query value.
 */
namespace Admin.Job
{	
	using Admin.Controls;
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;	
	using System.Web.UI.WebControls;
	using SciRec.DBUtils;
	
    /// <summary>
    ///		Lists candidate rewards for reconciliation.
    /// </summary>
    public class RewardsReconciliation : System.Web.UI.Page
	{		
        #region Fields
        private const int POSITION_COLUMN = 0;
		private const int CANDIDATE_COLUMN = 4;
		private const int MEMBERSHIP_COLUMN = 6;
		private const int REMIND_COLUMN = 7;
		private const int RECONCILE_COLUMN = 15;	
		private const string HYPHEN = "--";
		private const string EMPTY = "";
		private const string RECONCILE = "Reconcile";
		private const string REMIND ="Remind";
		private string redemptionStatusFilter = "False";

        public const string OctopusMemberCredentials = "~/UI/candidate/octopus/OctopusMemberCredentials.aspx";

        protected Admin.Controls.Navigator menu;
        protected System.Web.UI.WebControls.DataGrid dgdCandidates;
        protected System.Web.UI.HtmlControls.HtmlGenericControl msg;
        #endregion

        #region Event Handler
        private void Page_Load(object sender, System.EventArgs e)
		{			
			if(!IsPostBack)
			{
				// Data is loaded only on the first request; postbacks do not reload the grid.
				BindDataToGrid(redemptionStatusFilter);
			}
		}		

		/// <summary>
		/// The source must be a LinkButton, or the cast throws InvalidCastException.
		/// </summary>
		public void ShowRewardBalance(object source, System.EventArgs e)
		{		
			System.Web.UI.WebControls.LinkButton editButton = (System.Web.UI.WebControls.LinkButton) source;			
			string canSid = editButton.CommandArgument;
			string path = Request.ApplicationPath + "/Job/RewardBalance.aspx" + "?canSid=" + canSid;
			// Passing false does not end the response, so the rest of the page lifecycle still
			// runs after the redirect is set.
			Response.Redirect(path, false);
		}

		public void ShowCandidate(object source, System.EventArgs e)
		{						
			System.Web.UI.WebControls.LinkButton editButton = (System.Web.UI.WebControls.LinkButton) source;
			
			string canSid = editButton.CommandArgument;
			string path = Request.ApplicationPath + "/Candidate/CandidateSummary.aspx" + "?canSid=" + canSid;
			Response.Redirect(path, false);
		}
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}		
		#endregion

        #region BindDataToGrid
        private void BindDataToGrid(string redemptionStatusFilter)
		{
			try
			{				
				ArrayList candidateReward = OpenJobStatusDBUtil.GetCandidateReward(0, true);
				this.dgdCandidates.DataSource = candidateReward;
				this.dgdCandidates.DataBind();

				// An empty result hides both the grid and the msg element; any rows make both
				// visible together.
				if (candidateReward.Count == 0)
				{
					dgdCandidates.Visible = false;
					msg.Visible =false;
				}
				else
				{
					dgdCandidates.Visible = true;
					msg.Visible =true;
				}
			}
			catch(Exception ex)
			{
				// The exception is handled and not rethrown, so the page still renders after a
				// failed load.
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		#endregion
	}
}
