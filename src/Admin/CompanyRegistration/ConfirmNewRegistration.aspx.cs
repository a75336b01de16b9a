namespace Admin.CompanyRegistration
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
  
	/// <summary>
	/// Summary description for ConfirmNewRegistration.
	/// </summary>
	public class ConfirmNewRegistration : System.Web.UI.Page
	{
   
		protected Admin.Controls.Navigator menu;

		/// <summary>
		/// Event handler when page loads for the first time
		/// </summary>
		/// <param name="sender">Default</param>
		/// <param name="e">Default</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Any value other than "false", a missing one included, keeps the full menu.
			if (Convert.ToString(Session["SeniorAdmin"])=="false")
			{
				menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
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
