namespace Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;

	/// <summary>
	/// Summary description for JobTitle.
	/// </summary>
	public class JobTitle : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Specialty;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Admin.Controls.JobSpecialtySelect JobSpecialtySelect1;		
		
		/// <summary>
		/// Invoke method on the first time oading 
		/// </summary>
		/// <param name="sender">Default</param>
		/// <param name="e">Default</param>
		
		private void Page_Load(object sender, System.EventArgs e)
		{			
			if (!IsPostBack) 
			{
				// int.Parse throws on a non-numeric SpecialtyID, and nothing here catches it.
				if (Request.QueryString["SpecialtyID"] != null)
				{
					//Assing value
					JobSpecialtySelect1.SpecialtyID = int.Parse(Request.QueryString["SpecialtyID"]);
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
