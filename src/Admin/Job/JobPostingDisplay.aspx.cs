using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin.Controls;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Framework;
using Infragistics.WebUI.WebSchedule;

namespace Admin.Job
{
	/// <summary>
	/// Summary description for JobPostingDisplay.
	/// </summary>
	public class JobPostingDisplay : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlTable filter;
        protected Infragistics.WebUI.WebSchedule.WebDateChooser DateFrom;
        protected Infragistics.WebUI.WebSchedule.WebDateChooser DateTo;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.DropDownList ddlStatus;
        protected Admin.Controls.Navigator menu;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected System.Web.UI.WebControls.CustomValidator DateRangeValidator;

        protected Admin.Controls.JobPostingReport JobPostingReport1;
 

		
		
		/// <summary>
		/// The dropdown is filled only on the first request. View state keeps its items on
		/// postback.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                BuildControl();
            }
		}

        /// <summary>
        /// The range check runs only when both dates are filled in, so one empty field passes. A
        /// value that is not a date, or a To date earlier than From, marks the validator invalid.
        /// The same day passes.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (DateFrom.Text.Length > 0 && DateTo.Text.Length > 0)
            {
                if (!Utility.IsDate(DateFrom.Text) || !Utility.IsDate(DateTo.Text))
                {
                    DateRangeValidator.IsValid = false;
                    return;
                }

                if (Convert.ToDateTime(DateTo.Text) < Convert.ToDateTime(DateFrom.Text))
                {
                    DateRangeValidator.IsValid = false;
                    return;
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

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

                // Inserted after DataBind, which would otherwise replace it. "Select All" has
                // value "0" and is added only when the service returned statuses.
                ListItem item = new ListItem();
                item.Text = "Select All";
                item.Value = "0";
                ddlStatus.Items.Insert(0, item);
            }
        }
	}
}
