namespace Admin.Job
{
	using System;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SciRec.DBUtils;
	using SciRec.CommonClasses;
	using Brilabex.Admin.Framework;
	using Brilabex.Admin.Biz.Entity ;

	/// <summary>
	/// Summary description for JobTitleMappingEdit.
	/// </summary>
	public partial class JobTitleMappingEdit : System.Web.UI.Page
	{
		protected Admin.Controls.JobTitleMappingEdit JobTitleMappingEdit1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Without FreeFormJobID the control is left without a job.
			string sid  = Request.QueryString["FreeFormJobID"];
			if (sid != null && sid.Length > 0)
			{
				// A constructor never returns null, so this check always passes; a bad id fails
				// inside the constructor or int.Parse instead.
				FreeFormJobTitle freeFormJob = new FreeFormJobTitle(int.Parse(sid));
				if (null != freeFormJob)
				{
					JobTitleMappingEdit1.FreeFormJob = freeFormJob;
				}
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
