namespace Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Infragistics.WebUI.UltraWebTab;
	using Brilabex.Admin.Biz.Entity;

	/// <summary>
	/// Summary description for JobSpecs.
	/// </summary>
	public class JobSpecs : System.Web.UI.Page
	{
		protected Infragistics.WebUI.UltraWebTab.UltraWebTab UltraWebTab1;
		protected System.Web.UI.WebControls.Label txtJobTitle;
	
		/// <summary>
		/// For the first call from page load
		/// </summary>
		/// <param name="sender">default</param>
		/// <param name="e">default</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (Session["JobID"] != null)
			{
				// The session value must be a numeric string; any other type or text makes the
				// cast or the parse throw.
				int id = Int32.Parse((string)Session["JobID"]);
					Brilabex.Admin.Biz.Entity.JobTitle j = new Brilabex.Admin.Biz.Entity.JobTitle(id);
					
					// A constructor never returns null, so this check always passes.
					if (j != null)
					{
						txtJobTitle.Text =j.Name ;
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
