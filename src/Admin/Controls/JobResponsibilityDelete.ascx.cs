namespace Admin.Controls
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;

	/// <summary>
	///		Summary description for JobResponsibilityDelete.
	/// </summary>
	public class JobResponsibilityDelete : BaseAdmin
	{
		#region Controls
		protected System.Web.UI.WebControls.Label name;
		protected System.Web.UI.WebControls.Label deleteConfirm;
		protected System.Web.UI.WebControls.CheckBox isDisplayted;

		private JobResponsibility responsibility;
		private int responsibilityID = 0;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlTable jobResponsibility;
		#endregion

		#region Page Events
		private void Page_Load(object sender, System.EventArgs e)
		{
			// GetResponsibility runs on every request, including postbacks, so btnSubmit_Click
			// works with the entity rebuilt from the session id rather than one kept from the
			// first load.
			GetResponsibility();
			if (!IsPostBack)
			{
				if (responsibility != null)
				{
					ShowPage();
				}
			}
		}

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			JobResponsibilityService.DeleteResponsibility(responsibility, adminUser);
			BackToDisp();	
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			BackToDisp();	
		}
		#endregion

		#region Private Methods
		protected void ShowPage()
		{
			name.Text = responsibility.Name;
		}

		private void GetResponsibility()
		{
			// Check whether the request has come from other page or intentionally coming here
			string respSid = (string)Session["ResponsibilityID"];
			// A missing or empty session value leaves responsibility null and responsibilityID 0,
			// so ShowPage is skipped. A non-numeric value makes int.Parse throw.
			if (respSid != null && respSid.Length > 0)
			{
				responsibilityID = int.Parse(respSid);
				responsibility = new JobResponsibility(responsibilityID);
				deleteConfirm.Text = "Delete Confirmation";
			}
		}
		
		private void BackToDisp()
		{
			// The value is cleared to an empty string, which GetResponsibility treats the same as
			// no selection on the next visit.
			Session["ResponsibilityID"] = "";
			Response.Redirect(Request.ApplicationPath + "/Job/JobResponsibilities.aspx");
		}
		#endregion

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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
