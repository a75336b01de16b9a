using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace Admin
{
	/// <summary>
	/// Summary description for JobResponsibilities.
	/// </summary>
	public class JobResponsibilities : System.Web.UI.Page
	{
		/// <summary>
		/// This page has no server-side logic; it only wires up the designer-generated Load
		/// handler.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}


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
	}
}
