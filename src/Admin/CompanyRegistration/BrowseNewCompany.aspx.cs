namespace Admin.CompanyRegistration
{
	using System;
	using System.Collections;
	using System.Web.UI.WebControls;

	/// <summary>
	/// Summary description for BrowseNewCompany.
	/// </summary>
	public class BrowseNewCompany : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnDelete;
		protected Admin.Controls.Navigator menu;
		protected Admin.Controls.BrowseNewCompany moduleBrowseCompany;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Admin.Controls.Header Header1;
		protected Admin.Controls.Footer Footer1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Non-senior admins get the reduced navigation menu.
			if(Convert.ToString(Session["SeniorAdmin"])=="false")
			{
				menu.SourceFile = "~/Controls/NavigatorMenuLite.xml"; 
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
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// The selected companies are collected by the control; nothing further happens here on
		/// success.
		/// </summary>
		public void btnDelete_Click(object sender, System.EventArgs e)
		{
			Hashtable colDelete = new Hashtable();
			if (this.moduleBrowseCompany.DeleteSelected(ref colDelete))
			{
			}

		}
	}
}
