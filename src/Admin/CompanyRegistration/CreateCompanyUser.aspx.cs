using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using Admin.Controls;

namespace Admin.CompanyRegistration
{
	/// <summary>
	/// Summary description for CreateCompanyUser.
	/// </summary>
	public class CreateCompanyUser : System.Web.UI.Page
	{
		protected Navigator menu;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The reduced menu is used only when the session value is exactly "false".
			if (Convert.ToString(Session["SeniorAdmin"]) == "false")
				menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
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
