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
	/// Summary description for MappedJobTitles.
	/// </summary>
	public class MappedJobTitles : System.Web.UI.Page
	{
		#region Web form controls
		
		// Page Controls 
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Admin.Controls.MappedJobTitles mappedJobTitles1;
		// End Page Controls

		#endregion  //end web form controls

		#region Events

		private void Page_Load(object sender, System.EventArgs e)
		{
			// get querystring
			string departmentId = Request.QueryString["ID"];
			// With no ID the control gets no master job; an ID that is not a number makes
			// int.Parse throw.
			if (departmentId != null && departmentId.Length > 0)
			{
			Brilabex.Admin.Biz.Entity.JobTitle masterJob = new  Brilabex.Admin.Biz.Entity.JobTitle(int.Parse(departmentId));
				// A constructor never returns null, so this check is always true.
				if (null!=masterJob)
				{
					mappedJobTitles1.masterJob = masterJob;
				}
			}
	
		
		

		
		}

		#endregion
		
		#region Web Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
