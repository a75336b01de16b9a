/*
 * Confirmation control for one free-form job title, which the host supplies through the public
 * FreeFormJob field. On first load it fills the labels. Its buttons either clear the title's
 * mapping, delete the title or cancel, and each one ends with a redirect to
 * Job/JobTitleMapping.aspx.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.Controls
{
	/// <summary>
	///		Summary description for JobTitleMappingDelete.                                        
	/// </summary>
	public class JobTitleMappingDelete : BaseAdmin
	{
		protected System.Web.UI.WebControls.Label deleteConfirm;
		protected System.Web.UI.WebControls.Label txtFreeFormJobTitle;
		protected System.Web.UI.WebControls.Label txtCurrentMapped;
		protected System.Web.UI.WebControls.Button btnRemoveMapping;
		protected System.Web.UI.WebControls.Button btnRemoveJobTitle;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlTable table1;

		/// <summary>
		/// The host must set this before Load, and again on every postback, because both action
		/// handlers dereference it. When it is null on first load, the labels keep their declared
		/// text.
		/// </summary>
		public FreeFormJobTitle FreeFormJob;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				if (null != FreeFormJob)
				{
					ShowPage();
				}
			}
		}


		private void btnRemoveMapping_Click(object sender, System.EventArgs e)
		{
			// Passes 0 as the mapping value for this title's ID, then leaves the page.
			JobTitleService.UpdateFreeFormJobTitleMapping(FreeFormJob.ID,0, adminUser);
			BackToDisp();	
		}


		private void btnRemoveJobTitle_Click(object sender, System.EventArgs e)
		{
			JobTitleService.DeleteFreeFormJobTitle(FreeFormJob, adminUser);
			BackToDisp();
		}


		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			BackToDisp();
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
			this.btnRemoveMapping.Click += new System.EventHandler(this.btnRemoveMapping_Click);
			this.btnRemoveJobTitle.Click += new System.EventHandler(this.btnRemoveJobTitle_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		protected void ShowPage()
		{
			
			deleteConfirm.Text = "Delete Confirmation";
			txtFreeFormJobTitle.Text = FreeFormJob.Name;
			
			// The remove-mapping button is only switched visible here, and only when a mapped job
			// exists; otherwise its visibility is left as declared.
			if(null != FreeFormJob.MappedJob)
			{
				txtCurrentMapped.Text = FreeFormJob.MappedJob.Name;
				btnRemoveMapping.Visible = true;
			}
		}

		#region data controller
		/// <summary>
		/// Response.Redirect without an endResponse argument ends the current request, so nothing
		/// after a call to this method runs.
		/// </summary>
		private void BackToDisp()
		{
			//Take back to search/add page
			Response.Redirect( Request.ApplicationPath + "/Job/JobTitleMapping.aspx");
		}


		#endregion

	}
}
