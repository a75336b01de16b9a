using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.Controls
{
	/// <summary>
	///		Summary description for JobWinningAttrDelete.
	/// </summary>
	public class JobWinningAttrDelete : BaseAdmin
	{
		/// <summary>
		/// Stays 0 until the session holds an id.
		/// </summary>
		int jobWinningAttrID = 0;

		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.Label lblCategory;
		protected System.Web.UI.WebControls.Label lblDeleteConfirm;
	
		private JobWinningAttribute jobWinningAttr;

		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlTable frmJobTitleEdit;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included, because the delete handler needs the
			// loaded entity.
			GetJobWinningAttr();
			if (!IsPostBack)
			{
				if (null != jobWinningAttr)
				{
					ShowPage();
				}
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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void GetJobWinningAttr()
		{
			// The session value must be a string. The empty string set after delete or cancel
			// counts as no selection.
			string strID = (string)Session["WinningAttrID"];
			if ( strID != null && strID.Length > 0 ) 
			{
				jobWinningAttrID = int.Parse(strID);
				jobWinningAttr = new JobWinningAttribute(jobWinningAttrID);
			}
		}

		protected void ShowPage()
		{
			// Labels stay empty when the attribute has no category.
			if (jobWinningAttr != null && null != jobWinningAttr.JobWinningAttrCategory) 	
			{
				lblName.Text = jobWinningAttr.Name ;
				lblCategory.Text = jobWinningAttr.JobWinningAttrCategory.Name;
				lblDeleteConfirm.Text =  "Delete Confirmation";
			}
		}
	
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			JobWinningAttrService.DeleteWinningAttr(jobWinningAttr, adminUser);
			// Cleared to an empty string rather than removed, which GetJobWinningAttr also treats
			// as no selection.
			Session["WinningAttrID"] = "";
			Response.Redirect(Request.ApplicationPath + "/Job/JobWinningAttrs.aspx");
		 
		}

        	private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Session["WinningAttrID"] = "";
			Response.Redirect(Request.ApplicationPath + "/Job/JobWinningAttrs.aspx");
		}
	}
}
