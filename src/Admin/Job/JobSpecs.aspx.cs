namespace Admin.Job
{
	using System;
	using Brilabex.Admin.Biz.Entity;
	using Infragistics.WebUI.UltraWebTab;
	using Admin.Controls;

	/// <summary>
	///		Summary description for JobSpecs.
	/// </summary>
	public class JobSpecs : System.Web.UI.Page
	{
		protected Infragistics.WebUI.UltraWebTab.UltraWebTab UltraWebTab1;
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.Label txtJobTitle;
		private void Page_Load(object sender, System.EventArgs e)
		{
			string jobIDStr = Request.QueryString["ID"];
			if(null != jobIDStr && jobIDStr.Length > 0)
			{
				// The job ID is kept in session so later postbacks and tab loads without the query
				// string still know the job.
				Session["JobID"] = jobIDStr;				
			}
            
			string jobID = (string)Session["JobID"];
			if( null != jobID && jobID.Length > 0 )
			{
				//Binding Job Title Name
				int jobTitleID = int.Parse(jobID);
				Brilabex.Admin.Biz.Entity.JobTitle theJobTitle = new Brilabex.Admin.Biz.Entity.JobTitle(jobTitleID);
				if(null != theJobTitle)
				{
					this.txtJobTitle.Text = theJobTitle.Name;
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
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
