namespace Admin.RewardPartner
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Framework;
	using SciRec.DBUtils;

	/// <summary>
	/// Summary description for BrowseActorIdentification.
	/// </summary>
	public class BrowseActorIdentification : System.Web.UI.Page
	{
		/// <summary>
		/// The load handler is empty, so the page's behavior comes from its markup and the
		/// moduleBrowseCompany control; the delete handler saves the deleted flags changed there.
		/// </summary>
		protected System.Web.UI.WebControls.Button btnDelete;
		protected Admin.Controls.Navigator menu;
		protected Admin.Controls.BrowseRewardPartner moduleBrowseCompany;
	
		/// <summary>
		/// For the first call from page load
		/// </summary>
		/// <param name="sender">default</param>
		/// <param name="e">default</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			Hashtable rowsToBeDeleted = new Hashtable();
			if (moduleBrowseCompany.DeleteSelected(ref rowsToBeDeleted))
			{
				foreach (DictionaryEntry deleteRows in rowsToBeDeleted)
					RewardPartnerDBUtil.UpdateRewardPartner_isDeleted(Convert.ToInt32(deleteRows.Key), Convert.ToBoolean(deleteRows.Value));
				Response.Redirect("BrowseRewardPartner.aspx");
			}
		}
	}
}
