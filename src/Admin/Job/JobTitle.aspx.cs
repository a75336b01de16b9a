using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;

namespace Admin.Job
{
	/// <summary>
	/// Summary description for JobTitle.
	/// </summary>
	public class JobTitle : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Specialty;

		// Job Titles
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Admin.Controls.Navigator   menu;
		protected Admin.Controls.JobSpecialtySelect  JobSpecialtySelect1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				if(null != Request.QueryString["SpecialtyID"])
				{
					// int.Parse throws on a non-numeric SpecialtyID; a missing one leaves the
					// control's default.
					JobSpecialtySelect1.SpecialtyID = int.Parse(Request.QueryString["SpecialtyID"]);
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
