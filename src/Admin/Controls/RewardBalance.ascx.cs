namespace Admin.Controls {
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SciRec.DBUtils;
	using SciRec.CommonClasses;


	/// <summary>
	/// Shows a candidate's reward balance. The host sets CandidateID before Load, and the id is
	/// kept in view state across postbacks.
	/// </summary>
	public class RewardBalance : System.Web.UI.UserControl {
		protected System.Web.UI.WebControls.DataGrid dgRewardBalance;


		private int candidateID;

		public int CandidateID {
			get {
				return candidateID;
			}
			set {
				candidateID = value;
			}
		}

		private void Page_Load(object sender, System.EventArgs e) {
			if(!IsPostBack) {
				try {
					// The property's value does not survive a postback, so it is kept in view
					// state for a later rebinding.
					this.ViewState["candidateID"] = candidateID.ToString();
					bindGridFromDB();
				}
				catch(Exception ex) {
					SciRec.CommonClasses.ErrorHandler.HandleError(ex);
				}
			}

		}

		public void bindGridFromDB() {
			// This reads view state, so it must run only after the first Load has stored the id
			// there.
			candidateID = int.Parse(this.ViewState["candidateID"].ToString());
			ArrayList alJobStatus = OpenJobStatusDBUtil.GetRewardBalanceDetail(candidateID,true);

			dgRewardBalance.DataSource = alJobStatus;
			dgRewardBalance.DataBind();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
