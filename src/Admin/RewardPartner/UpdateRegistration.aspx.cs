using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Admin.Controls;

namespace Admin.RewardPartner
{
	/// <summary>
	/// Summary description for UpdateRegistration.
	/// </summary>
	public class UpdateRegistration : System.Web.UI.Page
	{
		protected Navigator menu;
		public Admin.Controls.RewardPartner RewardPartner1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The partner ID is set only when the query string has it; a non-integer value makes
			// int.Parse throw.
			string strRewardPartnerID = Request.QueryString["RewardPartnerID"];
            if (strRewardPartnerID != null && strRewardPartnerID.Length > 0)
            {
            	RewardPartner1.RewardPartnerID = int.Parse(strRewardPartnerID);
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
