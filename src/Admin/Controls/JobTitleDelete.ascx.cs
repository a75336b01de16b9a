/*
 * Confirms and performs the deletion of one job title that the host sets in the JobTitle field. On
 * the first request buildControl shows the title's name and specialty. Submit deletes it through
 * JobTitleService as the base class's adminUser, and both buttons redirect to the job title list
 * for its specialty.
 */
namespace Admin.Controls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;

	/// <summary>
	///		Summary description for JobTitleDelete.
	/// </summary>
	public class JobTitleDelete : BaseAdmin
	{
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.Label lblJobSpecialty;
		protected System.Web.UI.WebControls.Label lblDeleteConfirm;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.HtmlControls.HtmlTable frmJobTitleEdit;
		protected System.Web.UI.WebControls.Button btnCancel;
		public Brilabex.Admin.Biz.Entity.JobTitle JobTitle=null;
				
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
				buildControl();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Without a job title the specialty is unknown, so Cancel returns to the unfiltered
			// list.
			if (JobTitle != null)
			{
				Response.Redirect(Request.ApplicationPath +"/Job/JobTitle.aspx?SpecialtyID=" + this.JobTitle.JobSpecialty.ID); 
			}
			else 
			{
				Response.Redirect(Request.ApplicationPath +"/Job/JobTitle.aspx");
			}
		}


		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// JobTitle and its JobSpecialty have to be set on the postback, since both the delete
			// and the redirect's SpecialtyID use them.
			JobTitleService.DeleteJobTitle(JobTitle, adminUser);
			Response.Redirect(Request.ApplicationPath +"/Job/JobTitle.aspx?SpecialtyID=" + this.JobTitle.JobSpecialty.ID );					
		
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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		protected void buildControl()
		{
			//fill in all the vars
			
			if(this.JobTitle != null && this.JobTitle.Name != null && this.JobTitle.JobSpecialty != null && null != JobTitle.JobSpecialty.Name)
			{			
				// Reached only when the title, its name, its specialty and the specialty's name
				// are all present; otherwise the labels keep their markup text.
				lblName.Text = this.JobTitle.Name;
				lblJobSpecialty.Text = this.JobTitle.JobSpecialty.Name;
				lblDeleteConfirm.Text = "Delete Confirmation";
				
			}
		}
	}
}
