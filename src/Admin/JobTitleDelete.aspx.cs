using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;

namespace Admin
{
	/// <summary>
	/// Summary description for JobTitleDelete.
	/// </summary>
	public class JobTitleDelete : System.Web.UI.Page
	{
		// Job Titles
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Admin.Controls.JobTitleDelete JobTitleDelete1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			string jobTitleIDStr = Request.QueryString["ID"];
			// With no ID, the control gets no job title to act on.
			if (null != jobTitleIDStr && jobTitleIDStr.Length > 0)
			{
				// int.Parse throws if the ID is not numeric.
				Brilabex.Admin.Biz.Entity.JobTitle jobTitle = new Brilabex.Admin.Biz.Entity.JobTitle(int.Parse (jobTitleIDStr));
				if (null != jobTitle)
				{
					this.JobTitleDelete1.JobTitle = jobTitle;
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
