using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;

namespace Admin.Candidate.Octopus
{
	/// <summary>
	/// Summary description for OctopusMembership.
	/// </summary>
	public class OctopusMembership : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblCardNumber;
		protected System.Web.UI.WebControls.Label lblLoyaltyNumber;
		protected System.Web.UI.WebControls.Label lblIdentityNumber;
		protected System.Web.UI.WebControls.Label lblPassportNumber;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Nothing is shown without candidateSid; a value that is not an integer makes Convert
			// throw.
			object candidateSidObject = Request.QueryString["candidateSid"];

			if (candidateSidObject != null)
			{
				int sid = Convert.ToInt32(candidateSidObject);

				OctopusMembershipCredentials omc = MembershipCredentialsDBUtil.GetOctopusMembershipCredentialsInfo(sid);

				// With no row the labels stay empty.
				if (omc == null)
					return;
				lblCardNumber.Text = omc.CardNumber;

				lblLoyaltyNumber.Text = omc.MembershipNumber;

				lblIdentityNumber.Text = omc.IdentityNumber;

				lblPassportNumber.Text = omc.PassportNumber;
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
