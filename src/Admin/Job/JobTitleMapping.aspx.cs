using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.Job
{
	/// <summary>
	/// Summary description for JobTitleMapping.
	/// </summary>
	public class JobTitleMapping : System.Web.UI.Page
	{
		
		#region Web form controls
		
		// Page Controls 
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
			

		// End Page Controls

		#endregion  //end web form controls

		#region Events

		private void Page_Load(object sender, System.EventArgs e)
		{

		
		
		

		
		}

		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent has to run before base.OnInit, so that Page_Load is attached before
		/// the Load event fires.
		/// </summary>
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
