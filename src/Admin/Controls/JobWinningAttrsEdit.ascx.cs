namespace Admin.Controls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using Brilabex.Admin.Framework;
	using SciRecExceptionHandler;

	/// <summary>
	///		Summary description for JobWinningAttrsEdit.
	/// </summary>
	public class JobWinningAttrsEdit : BaseAdmin
	{		
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlTable frmJobTitleEdit;
		protected System.Web.UI.WebControls.DropDownList ddlCategory;
		/// <summary>
		/// 0 means a new attribute. The hosting page may set it through JobWinningAttrID, but a
		/// non-empty WinningAttrID in session takes precedence.
		/// </summary>
		private int jobWinningAttrID = 0;
		private JobWinningAttribute jobWinningAttr;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.CheckBox chkDisplay;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The attribute is rebuilt on every request, postbacks included, so btnSubmit_Click
			// has an object to fill. The controls are filled only on the first request so posted
			// input is not overwritten.
			getJobWinningAttr();
			if(!IsPostBack)
			{
				// A new attribute is given an empty category in getJobWinningAttr, so this also
				// passes when adding and the category list is still filled.
				if(jobWinningAttr!=null && jobWinningAttr.JobWinningAttrCategory!=null )
				{
					ShowPage();
				}
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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


		protected void ShowPage()
		{
			JobWinningAttrCategories jwCategories = JobWinningAttrCategoryService.GetJobWinningAttrCategories(-1);
			txtName.Text = jobWinningAttr.Name;
			chkDisplay.Checked = jobWinningAttr.IsDisplayed;

			ddlCategory.Controls.Clear();
			if(jwCategories!=null)
			{
			
				ListItem item;
				for(int i=0; i<jwCategories.Count; i++)
				{	
					item = new ListItem();
					item.Text = jwCategories[i].Name.ToString();
					item.Value = jwCategories[i].ID.ToString();
					// The attribute's current category is preselected by comparing IDs as strings.
					if(jobWinningAttr.JobWinningAttrCategory.ID.ToString() == item.Value)
					{
						item.Selected = true;
					}
					ddlCategory.Items.Add(item);
				}
			}
			
		}

		/// <summary>
		/// JobWinningAttrID is the pk of the job winning attrs
		/// when adding a new winning attr It is 0 by default
		/// when editing job item It need to be referenced from the page.
		/// </summary>
		public int JobWinningAttrID
		{
			get { return jobWinningAttrID; }
			set { jobWinningAttrID = value; }
		}

		/// <summary>
		/// IsSubmitButtonVisible is a flag for the submit button 
		/// to indicate if it should be displayed or not.
		/// </summary>
		public bool IsSubmitButtonVisible
		{
			get { return btnSubmit.Visible; }
			set { btnSubmit.Visible = value; }
		}
		
		/// <summary>
		/// IsCancelButtonVisible is a flag for the cancel button 
		/// to indicate if it should be displayed or not.
		/// </summary>
		public bool IsCancelButtonVisible
		{
			get { return btnCancel.Visible; }
			set { btnCancel.Visible = value; }
		}
		/// <summary>
		/// Get the description of this winning attr
		/// </summary>
		public string Description
		{
			get
			{
					return txtName.Text;
			}
		}

		/// <summary>
		/// Get if the item should be displayed
		/// </summary>
		public bool IsDisplay
		{
			get
			{
				return chkDisplay.Checked;
			}
		}

		public int CategoryId
		{
			get
			{
				// Convert.ToInt32 throws FormatException when the list is empty and SelectedValue
				// is "".
				return Convert.ToInt32(ddlCategory.SelectedValue);
			}

		}

		/// <summary>
		/// Loads the winning attributes if any.
		/// </summary>
		private void getJobWinningAttr()
		{
			// A non-numeric session value makes int.Parse throw. BackToDisp resets the key to "",
			// which is treated like a missing key, so the next visit falls back to the property or
			// to a new attribute.
			string attrID = (string)Session["WinningAttrID"];
			if(attrID!=null && attrID.Length>0) //EditJobWinningAttr was clicked
			{
				jobWinningAttrID = int.Parse(attrID);
				jobWinningAttr = new JobWinningAttribute(jobWinningAttrID);
				lblTitle.Text = "Edit";
			}
			else if(jobWinningAttrID>0) // User should have been added and winning attr was clicked
			{
				jobWinningAttr = new JobWinningAttribute(jobWinningAttrID);
				lblTitle.Text = "Edit";
			}
			else // New winning attr was clicked
			{
				jobWinningAttr = new JobWinningAttribute();
				jobWinningAttr.JobWinningAttrCategory = new JobWinningAttrCategory();
				lblTitle.Text = "Add New";
			}
		}

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			jobWinningAttr.Name = txtName.Text;
			// int.Parse throws when no category is listed, because SelectedValue is then "".
			jobWinningAttr.JobWinningAttrCategory.ID = int.Parse(ddlCategory.SelectedValue);
			jobWinningAttr.IsDisplayed = chkDisplay.Checked;
			// Storing requires a JobID in session. Without one, nothing is saved and the form
			// still returns to the list.
			if(Session["JobID"]!=null )
			{
					JobWinningAttrService.AddWinningAttr( jobWinningAttr, int.Parse((string)Session["JobID"]), adminUser);
			}
			this.BackToDisp();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.BackToDisp();
		}

		private void OlymarsTest()
		{
			Scirec.DataClasses.Parameters.spU_WinningAttributesMaster objpU_WinningAttributesMaster = new Scirec.DataClasses.Parameters.spU_WinningAttributesMaster(true);  
			Scirec.DataClasses.StoredProcedures.spU_WinningAttributesMaster objspU_WinningAttributesMaster = new Scirec.DataClasses.StoredProcedures.spU_WinningAttributesMaster(true);     
				objpU_WinningAttributesMaster.SetUpConnection( Brilabex.Admin.Framework.DataService.AuxiliaryDatabaseConnString);
                
				objpU_WinningAttributesMaster.Param_sid = jobWinningAttr.ID; 
				objpU_WinningAttributesMaster.Param_positionNameSid = int.Parse((string)Session["JobID"]); 
				objpU_WinningAttributesMaster.Param_description =  txtName.Text; 
				objpU_WinningAttributesMaster.Param_subCatagorySid =  int.Parse(ddlCategory.SelectedValue); 
				objpU_WinningAttributesMaster.Param_isDisplayed = chkDisplay.Checked;
				objspU_WinningAttributesMaster.Execute(ref objpU_WinningAttributesMaster);	
		}

		private void BackToDisp()
		{
			// The selection is cleared before leaving so a later visit does not reopen this
			// attribute.
			Session["WinningAttrID"] = "";
			Response.Redirect(Request.ApplicationPath + "/Job/JobWinningAttrs.aspx");
		}

	}
}
