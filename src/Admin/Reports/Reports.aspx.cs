namespace Admin.Reports
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;

	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;


	/// <summary>
	/// Summary description for ReportCollection..
	/// </summary>
	public class Reports : System.Web.UI.Page
	{
		// controls
		protected Admin.Controls.Navigator menu;

		protected System.Web.UI.WebControls.HyperLink rptCandidateReport;
		protected System.Web.UI.WebControls.HyperLink rptMatrixComboNoData;
		protected System.Web.UI.WebControls.HyperLink rptMatrixComboNotValid;
		protected System.Web.UI.WebControls.HyperLink rptCompanyJobApplied;

		#region Page Load
		/// <summary>
		/// Page_Load
		/// </summary>
		private void Page_Load(System.Object sender, System.EventArgs e)
		{
			// Populate controls

			rptCandidateReport.NavigateUrl = "http://staging.reportserver.example/reportserver?%2fBrilabex+Reports%2fCandidate+Report&rs:Command=Render";
			// Report server links use rs:Command=Render so the report opens directly instead of in
			// the folder view.
			rptCompanyJobApplied.NavigateUrl = "http://staging.reportserver.example/reportserver?%2fBrilabex+Reports%2fCompanyJobApplied&rs:Command=Render";
			// The rpt value picks the report type on the matrix page. Only "novaliddata" is
			// matched there, and any other value, "nodata" included, gives type 0.
			rptMatrixComboNoData.NavigateUrl = "MatrixCombo.aspx?rpt=nodata";
			rptMatrixComboNotValid.NavigateUrl = "MatrixCombo.aspx?rpt=novaliddata";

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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
