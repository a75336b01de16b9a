namespace Admin {
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SciRec.CommonClasses;

	/// <summary>
	/// Summary description for JobGoal.
	/// </summary>
	public class JobGoals : System.Web.UI.Page {
		protected System.Web.UI.WebControls.TextBox test;
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.Label test2;
		/// <summary>
		/// Nothing is loaded here; all content comes from the markup.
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

		/// <summary>
		/// This handler is not wired up in InitializeComponent, so it runs only if the markup
		/// attaches it.
		/// </summary>
		private void Submit_Click(object sender, System.EventArgs e) {
			string id = Request.QueryString["ID"];
			test2.Text = id;
		}
	}
}
