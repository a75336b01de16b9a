using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.UltraWebTab;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;
using Admin.Controls;

namespace Admin.CompanyRegistration
{
	/// <summary>
	/// Summary description for UpdateRegistration.
	/// </summary>
	public class UpdateRegistration : System.Web.UI.Page
	{
		protected Admin.Controls.Navigator menu;
		
		/// <summary>
		/// Only the exact, case-sensitive string "false" selects the lite menu. A missing session
		/// entry converts to an empty string and keeps the default menu source.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// If not SeniorAdmin, display the lite menu
			if ( Convert.ToString(Session["SeniorAdmin"]) == "false" )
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
