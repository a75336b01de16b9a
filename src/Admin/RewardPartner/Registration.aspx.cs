using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;

namespace Admin.RewardPartner
{
	/// <summary>
	/// Summary description for Registration.
	/// </summary>
	public class Registration : System.Web.UI.Page
	{
		protected Admin.Controls.Navigator menu;
		public Admin.Controls.RewardPartner RewardPartner1;

		private void Page_Load(object sender, System.EventArgs e)
		{				
			// Set on every request, postbacks included, so the control always has ID 0 on this
			// page.
			this.RewardPartner1.RewardPartnerID = 0;	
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
