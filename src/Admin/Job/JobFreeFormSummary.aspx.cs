using System;

namespace Admin.Job
{
	/// <summary>
	/// Summary description for JobFreeFormSummary.
	/// </summary>
	public class JobFreeFormSummary : System.Web.UI.Page
	{
		/// <summary>
		/// Nothing is loaded on this page when it is requested.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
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
