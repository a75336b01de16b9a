/*
 * Lets an admin map a free-form job title (FreeFormJob) to a master job title, chosen from a list
 * filtered by functional specialty and optional keywords. The first request fills the specialty
 * dropdown in BuildControl. On each postback, Page_Load rereads the selected specialty and
 * keywords into jobTitles, event handlers may replace that list, and OnPreRender binds whatever
 * jobTitles holds. ViewState["OrgID"] keeps the last specialty so that paging can restart when it
 * changes. Choosing a row saves the mapping and redirects back to the mapping page.
 */
namespace Admin.Controls
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using System.Data.SqlClient;
	using System.Data.Common;
	using System.Data.OleDb;
	using Brilabex.Admin.Framework;

	/// <summary>
	///		Summary description for JobTitleMapping.
	/// </summary>
	/// 
	public class JobTitleMappingEdit : BaseAdmin
	{
		protected System.Web.UI.WebControls.DropDownList ddlJobSpecialtySelect;
		protected System.Web.UI.WebControls.Label lblJobSpecialtySelect;
		protected System.Web.UI.WebControls.Button cmdPrev;
		protected System.Web.UI.WebControls.Button cmdNext;
		protected System.Web.UI.WebControls.Label lblCurrentPage;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private JobTitles jobTitles;

		private string jobSpecialtyID ="";
		public int SpecialtyID = 0;

		protected System.Web.UI.WebControls.TextBox txtKeyWords;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.Label lblNoFound;
		protected System.Web.UI.WebControls.Label txtFreeFormJobTitle;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Label txtCurrentMapped;
		public FreeFormJobTitle FreeFormJob;

	
		/// <summary>
		/// The page size comes from the "Admin.PageSize" setting on every request; when the hosting
		/// page has not set FreeFormJob, nothing is loaded and OnPreRender shows an empty grid.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			DataGrid1.PageSize	=	Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));
			if(FreeFormJob == null)
				return;
			if(!IsPostBack)
			{
				BuildControl();
			}
			else
			{
				jobSpecialtyID=ddlJobSpecialtySelect.SelectedValue;

				// Example: the last request stored "5" and the user now picked "7", so the grid
				// returns to page 0; on the first postback OrgID is null and no reset happens.
				if(this.ViewState["OrgID"] != null && (this.ViewState["OrgID"].ToString() != jobSpecialtyID))
				{
					ResetPaging();
				}
			
				if(jobSpecialtyID != "-1")
				{
					GetData(Convert.ToInt32(jobSpecialtyID));
					this.ViewState["OrgID"] = jobSpecialtyID;
				}
				else
				{
					this.ViewState["OrgID"] = "";
				}

				// Runs after the specialty-only load, so any keywords replace that list; with a
				// placeholder selected, this searches with specialty -1.
				if(this.txtKeyWords.Text != null && this.txtKeyWords.Text.Length > 0)
				{
					jobTitles = JobTitleService.SearchJobTitles(Int32.Parse(jobSpecialtyID),this.txtKeyWords.Text);
				}
			}
		}

		/// <summary>
		/// Page_Load has already run the same search by the time this handler fires, so its main
		/// effect is the return to page 0.
		/// </summary>
		private void btnGo_Click(object sender, System.EventArgs e)
		{
			string strKeyWords = this.txtKeyWords.Text;
			if(strKeyWords != null && strKeyWords.Length > 0)
			{
				jobTitles = JobTitleService.SearchJobTitles(Int32.Parse(jobSpecialtyID),strKeyWords);
				ResetPaging();
			}
		}


		private void btnBack_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Request.ApplicationPath + "/Job/JobTitleMapping.aspx");
		}

		private void BacktoDisp()
		{
			Response.Redirect(Request.ApplicationPath + "/Job/JobTitleMapping.aspx");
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
			this.ddlJobSpecialtySelect.SelectedIndexChanged += new System.EventHandler(this.ddlJobSpecialtySelect_SelectedIndexChanged);
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		protected override void OnPreRender(EventArgs e)
		{
			lblNoFound.Text = "";
			if(jobTitles != null && jobTitles.Count > 0)
			{
				DataGrid1.DataSource			= jobTitles;
				DataGrid1.DataBind();
			}
			else
			{
				DataGrid1.DataSource			= null;
				DataGrid1.DataBind();

				// Keeps the message off the initial state, where only a placeholder is selected
				// and no keywords are typed.
				if(ddlJobSpecialtySelect.SelectedValue != "-1" || (this.txtKeyWords.Text != null && txtKeyWords.Text.Length > 0))
				{

					lblNoFound.Text				= "No Results Found.";

				}
			}
			base.OnPreRender (e);
		}

		protected void BuildControl()
		{
			this.txtFreeFormJobTitle.Text = FreeFormJob.Name;
			
			if(FreeFormJob.MappedJob != null)
			{
				this.txtCurrentMapped.Text = FreeFormJob.MappedJob.Name;
			}

			JobFunctionalSpecialties specialties = JobFunctionalSpecialtyService.GetJobFunctionalSpecialties(-1);
			this.ddlJobSpecialtySelect.Controls.Clear();
			if (specialties != null)
			{
				// Both leading entries carry "-1", the value the postback code treats as no
				// specialty selected.
				ListItem item = new ListItem();
				item.Text = "Select a Functional Specialty";
				item.Value = "-1";
				this.ddlJobSpecialtySelect.Items.Add(item);

				item = new ListItem();
				item.Text = "-------------------------------------------";
				item.Value = "-1";
				this.ddlJobSpecialtySelect.Items.Add(item);

				for (int i = 0; i < specialties.Count; i++)
				{
					item = new ListItem();
					item.Text = specialties[i].Name.ToString();
					item.Value = specialties[i].ID.ToString();

					// Preselects the specialty passed in through SpecialtyID, and the check after
					// the loop loads its titles so the grid is filled on first display.
					if(SpecialtyID == specialties[i].ID)
					{
						item.Selected = true;
					}

					this.ddlJobSpecialtySelect.Items.Add(item);
				}

				// Makes each selection post back at once, which raises
				// ddlJobSpecialtySelect_SelectedIndexChanged.
				ddlJobSpecialtySelect.AutoPostBack = true;

				if (SpecialtyID > 0)
				{
					GetData(Convert.ToInt32(SpecialtyID));
				}
			}
		}

		protected void GetData(int specialtyID)
		{
			jobTitles = JobTitleService.SearchJobTitles(specialtyID,null);
		}

		#region DataGrid1_ItemCommand
		private void DataGrid1_ItemCommand(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string jobID = (string)e.CommandArgument;
			if (jobID != null && jobID.Length > 0)
			{	
				// Stored in the session before the mapping is saved; only the "Edit" command saves
				// and redirects.
				Session["JobID"] = jobID;

				string strCommand = ((LinkButton)e.CommandSource).CommandName;
				switch (strCommand)
				{
					case "Edit":
						SaveMapping(Int32.Parse(jobID));
						BacktoDisp();
						break;
				}
			}
		}
		#endregion

		#region DataGrid1

		protected void DataGrid1_Page(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex	= e.NewPageIndex;
		}


		/// <summary>
		/// Called when the specialty or the search changes, so a page index from the previous list
		/// is not carried over to a shorter one.
		/// </summary>
		protected void ResetPaging()
		{
			DataGrid1.CurrentPageIndex	= 0;
		}


		#endregion


		/// <summary>
		/// Fires after Page_Load has filled jobSpecialtyID; it clears the keywords and reloads the
		/// unfiltered titles, overriding any keyword search Page_Load made, or empties the list
		/// when a placeholder is chosen.
		/// </summary>
		private void ddlJobSpecialtySelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtKeyWords.Text="";
			if(jobSpecialtyID != "-1")
			{
				GetData(Convert.ToInt32(jobSpecialtyID));
			}
			else
			{
				jobTitles = null;
			}
		}

		
		private void SaveMapping(int masterJobID)
		{
			// Links this free-form title's ID to the chosen master job ID, passing adminUser along
			// with the update.
			JobTitleService.UpdateFreeFormJobTitleMapping(this.FreeFormJob.ID,masterJobID,adminUser);
		}
		
	}
}
