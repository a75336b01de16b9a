using System;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.Controls
{
	public class JobTitleEdit : BaseAdmin
	{
		#region User controls declarations
		protected System.Web.UI.WebControls.TextBox txtName; 
		protected System.Web.UI.HtmlControls.HtmlTable frmJobTitleEdit;		
		protected System.Web.UI.WebControls.DropDownList ddlJobSpecialtySelect; 
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1; 		
		protected System.Web.UI.WebControls.Label lblTitle;
		#endregion
		//Custom  code starting from here 
		public Brilabex.Admin.Biz.Entity.JobTitle JobTitle= null;
		public string JobSpecialtyID =""; 
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The form is filled only on first load so a postback keeps the user's typed name and
			// chosen specialty.
			if(!IsPostBack)
			{
				buildControl();
			}
		}
		/// <summary>
		/// Handler for Submit Button 
		/// First creates a JobTitle Entity with the form values 
		/// and pass it to the DataStoreProvider Function for processing 
		/// </summary>
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// A null JobTitle means add mode: a fresh entity gets an empty specialty so its ID can
			// be set below.
			if(null == JobTitle)
			{
				JobTitle =new Brilabex.Admin.Biz.Entity.JobTitle();
				JobTitle.JobSpecialty=new Brilabex.Admin.Biz.Entity.JobFunctionalSpecialty(); 
			}
			JobTitle.Name = txtName.Text; 
			// int.Parse throws when the list has no selected value, which happens when no
			// specialties were fetched.
			JobTitle.JobSpecialty.ID = int.Parse(ddlJobSpecialtySelect.SelectedValue); 
			//Update code will automatically transfer the insert to update
			//if Proper primary keys are available. 
			int intID; 
			// The returned ID is copied back so the entity carries its key; the redirect below
			// ends the request, so nothing later in this method reads it.
			JobTitleService.AddJobTitle(JobTitle,out intID, adminUser); 
			JobTitle.ID=intID; 
			Response.Redirect(Request.ApplicationPath+"/Job/JobTitle.aspx?SpecialtyID="+JobTitle.JobSpecialty.ID); 
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if(null != JobTitle)
			{
				Response.Redirect(Request.ApplicationPath+"/Job/JobTitle.aspx?SpecialtyID="+JobTitle.JobSpecialty.ID); 
			}
			else
			{
				// An empty JobSpecialtyID sends the user to the unfiltered list.
				if (JobSpecialtyID.Length > 0) 
				{
					Response.Redirect(Request.ApplicationPath + "/Job/JobTitle.aspx?SpecialtyID=" + JobSpecialtyID);
				}
				else
				{
					Response.Redirect(Request.ApplicationPath + "/Job/JobTitle.aspx");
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
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#region Custom functions 
		/// <summary>
		/// build Misc controls 
		/// </summary>
		protected void buildControl()
		{
			//fetch Job Functional specialties 
			Brilabex.Admin.Biz.Entity.JobFunctionalSpecialties jobSpecs =JobFunctionalSpecialtyService.GetJobFunctionalSpecialties(-1);
			// A title without a Name is treated as new, so the button and heading show the add
			// wording.
			if(JobTitle != null && null != JobTitle.Name)
			{
				//load data to screen 
				txtName.Text = JobTitle.Name; 
				btnSubmit.Text = "Update"; 
				lblTitle.Text = "Edit"; 
			}
			else
			{
				btnSubmit.Text = "Add"; 
				lblTitle.Text = "Add New"; 
			}

			//Add the Selection controls 
			ddlJobSpecialtySelect.Controls.Clear(); 
			if(null != jobSpecs)
			{
				System.Web.UI.WebControls.ListItem ltmp;
				
				for(int i=0;i<jobSpecs.Count;i++)
				{
					ltmp = new System.Web.UI.WebControls.ListItem();
					ltmp.Text = jobSpecs[i].Name.ToString();
					ltmp.Value = jobSpecs[i].ID.ToString();
					// A specialty is preselected when it matches the edited title's specialty or
					// the JobSpecialtyID passed in by the host page; if nothing matches, the first
					// item shows as selected.
					if((null != JobTitle && JobTitle.JobSpecialty.ID.ToString().Length >0 && JobTitle.JobSpecialty.ID.ToString() == ltmp.Value) || (JobSpecialtyID == ltmp.Value)) {
						ltmp.Selected=true; 					
					}
					ddlJobSpecialtySelect.Items.Add(ltmp);
				}
			}
		}
		#endregion
	}
}
