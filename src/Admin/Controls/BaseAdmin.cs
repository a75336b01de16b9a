namespace Admin.Controls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using Brilabex.Admin.Framework;

	/// <summary>
	///		Summary description for BaseAdmin.
	/// </summary>
	public class BaseAdmin : System.Web.UI.UserControl
	{
		protected Brilabex.Admin.Biz.Entity.CompanyUsers adminUser;
		
		/// <summary>
		/// Derived controls subscribe their own Load handler before calling base.OnInit, so their
		/// Page_Load runs before this one. adminUser is therefore set for click handlers but not
		/// during a derived Page_Load, and it stays null when the session has no AdminUser item.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			object obj = Utility.GetCompanyItem("AdminUser", Session);
			if (null != obj)
			{
				adminUser = (CompanyUsers) obj;
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
