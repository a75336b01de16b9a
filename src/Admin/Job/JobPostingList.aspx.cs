/*
 * Page that filters a job posting report by date range and posting status. On first load it fills
 * the status list with a leading "Select All" entry and sets both date pickers to today; the
 * submit handler checks the range and, when valid, hands the dates and status to the embedded
 * report control and asks it to load. Users whose session marks them as not senior admins get the
 * reduced navigation menu.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin.Controls;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Framework;

namespace Admin.Job
{
	/// <summary>
	/// Summary description for JobPostingList.
	/// </summary>
	public class JobPostingList : System.Web.UI.Page
	{
		protected Navigator menu;
		protected System.Web.UI.WebControls.DropDownList ddlStatus;
		protected System.Web.UI.WebControls.CustomValidator DateRangeValidator;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Label textddd;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Infragistics.WebUI.WebSchedule.WebDateChooser DateFrom;
		protected Infragistics.WebUI.WebSchedule.WebDateChooser DateTo;
		protected System.Web.UI.HtmlControls.HtmlTable filter;
		protected JobPostingReport JobPostingReport1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Convert.ToString(Session["SeniorAdmin"]) == "false")
				menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
			
			if (!IsPostBack)
			{
				BuildControl();
				// Both dates default to now, so an unchanged submit passes equal dates, which the
				// range check accepts.
				DateFrom.Value = System.DateTime.Now;
				DateTo.Value = System.DateTime.Now;

				DateFrom.CalendarLayout.VisibleMonth = System.DateTime.Now;
				DateTo.CalendarLayout.VisibleMonth = System.DateTime.Now;
				
			}
		}

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// An empty or unreadable date makes the range invalid.
			if (DateFrom.Text.Length > 0 && DateTo.Text.Length > 0) 
			{
				if (Utility.IsDate(DateFrom.Text) && Utility.IsDate(DateTo.Text))
				{
					// Only a reversed range fails here; equal dates pass. Example: from the 10th
					// to the 9th marks the validator invalid.
					if (Convert.ToDateTime(DateTo.Text) < Convert.ToDateTime(DateFrom.Text)) 
						DateRangeValidator.IsValid = false;
				}
				else
					DateRangeValidator.IsValid = false;
			}
			else
				DateRangeValidator.IsValid = false;


			if (DateRangeValidator.IsValid)
			{
				JobPostingReport1.FromDate = Convert.ToDateTime(DateFrom.Text);
				JobPostingReport1.ToDate = Convert.ToDateTime(DateTo.Text);
			
				// Index 0 is the inserted "Select All" item, so no status is passed to the report
				// then; otherwise the status's display text, not its ID, is sent.
				if (ddlStatus.SelectedIndex != 0)
					JobPostingReport1.Status = ddlStatus.SelectedItem.Text;
				
				JobPostingReport1.GetDataFromDB();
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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Method
		protected void BuildControl()
		{
			ddlStatus.Controls.Clear();

			JobPostingStatuses jobPostingStatuses = JobPostingStatusService.GetJobPostingStatus(-1);

			if (null != jobPostingStatuses)
			{
				ddlStatus.DataSource = jobPostingStatuses;
				ddlStatus.DataTextField = "name";
				ddlStatus.DataValueField = "id";
				ddlStatus.DataBind();	
			
				ListItem li = new ListItem();
				li.Text = "Select All";
				li.Value = "0";
				// Inserted after DataBind so it ends up first; DataBind replaces the list's items,
				// so inserting before it would lose the entry.
				ddlStatus.Items.Insert(0,li);
			}
		}
		#endregion
	}
}
