namespace Admin.RewardPartner
{
	using System;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using SciRec.DBUtils;
	using Brilabex.Admin.Framework;
	using SciRec.CommonClasses;
	using System.Web.Mail;
	using Admin.Utilities;
	/// <summary>
	/// Summary description for RewardPartnerBrowse.
	/// </summary>
	public class RewardPartnerBrowse : System.Web.UI.Page
	{
		protected Admin.Controls.RewardPartnerInfo RewardPartnerInfo1;
		private static String Key = "oldValue";
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			string sid;
			// Get the value from the session, else from the query string
			sid = (string)AdminSessionState_V2.GetSessionObject(Session, AdminSessionState_V2.KEY_REWARDPARTNER_SEARCH_KEY_SID);
			if ((sid == null) || (sid == ""))
			{
				sid =  Request.QueryString["RSid"];
			}	

			// Fill in the detail information
			if (RewardPartnerInfo1 != null) 
			{
				// int.Parse throws when neither the session nor the query string gives a sid.
				RewardPartnerInfo1.RewardPartnerID = int.Parse(sid.ToString());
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
