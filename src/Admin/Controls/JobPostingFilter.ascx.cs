/*
 * Filter panel for job postings with a date range and a status list. On first load the status list
 * is filled from the status service, with a leading "Select All" entry of value "0". On submit the
 * date range is checked, and the custom validator is marked invalid when the check fails.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Framework;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.Controls
{
	/// <summary>
	///		Summary description for JobPostingFilter.
	/// </summary>
	public class JobPostingFilter : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlTable filter;
		protected Infragistics.WebUI.WebSchedule.WebDateChooser DateFrom;
		protected Infragistics.WebUI.WebSchedule.WebDateChooser DateTo;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.DropDownList ddlStatus;
		protected System.Web.UI.WebControls.CustomValidator DateRangeValidator;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				this.BuildControl();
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

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// The range is checked only when both dates are given; either may be left empty.
			if (this.DateFrom.Text.Length > 0 && this.DateTo.Text.Length > 0)
			{
				// Invalid when either text is not a date or the end precedes the start; equal
				// dates pass.
				if (!Utility.IsDate(this.DateFrom.Text) || !Utility.IsDate(this.DateTo.Text))
				{
					this.DateRangeValidator.IsValid = false;
				}
				else
				{
					if (Convert.ToDateTime(this.DateTo.Text) < Convert.ToDateTime(this.DateFrom.Text))
					{
						this.DateRangeValidator.IsValid = false;
					}
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		
		}

		protected void BuildControl()
		{
			this.ddlStatus.Controls.Clear();
			
			// When the service returns null the list stays empty, with no "Select All" entry
			// either.
			JobPostingStatuses jbs = JobPostingStatusService.GetJobPostingStatus(-1);
				
			if (null != jbs)
			{
				this.ddlStatus.DataSource = jbs;
				this.ddlStatus.DataTextField = "name";
				this.ddlStatus.DataValueField = "id";
				this.ddlStatus.DataBind();
				
				ListItem li = new ListItem();
				li.Text = "Select All";
				li.Value = "0";
				// Inserted after DataBind, because binding replaces the existing items.
				this.ddlStatus.Items.Insert(0, li);
			}
		}
	}
}
