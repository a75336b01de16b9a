namespace Admin {
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SciRec.CommonClasses;

	/// <summary>
	/// Summary description for JobWinningAttr.
	/// </summary>
	public class JobWinningAttr : System.Web.UI.Page {
		protected Admin.Controls.JobWinningAttrsDisplay JobWinningAttrsDisplay1;
		/// <summary>
		/// The page holds only the display control; there is nothing to load here.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {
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
		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
