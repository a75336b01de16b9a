/*
 * Maintains the mapping between job titles, management functions and levels of position, and lists
 * the mappings in an editable, pageable grid. The first request fills three drop-down lists from
 * JobMatrixService, each with a placeholder of value "0" at the top, and runs a search. Later
 * postbacks add a mapping (creating the job title first when none is picked), search by title, or
 * edit, update and delete grid rows. The top-level function and level lists are also the item
 * source for the drop-downs inside the row being edited, so they must stay bound across postbacks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;

namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for JobTitleMapMatrix.
	/// </summary>
	public class JobTitleMapMatrix : System.Web.UI.Page
	{
		/// <summary>
		/// Search text; btnAddNew_Click also reads it to decide whether the grid should be
		/// refreshed after an insert.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox jobTitleName;
		protected System.Web.UI.WebControls.Button btnFindRelationship;
		/// <summary>
		/// Rows are keyed through DataKeys by the mapping's sid; during editing, cells 1 and 2 hold
		/// drop-downs and cell 3 holds the job title id as text.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid existingRelationship;
		protected System.Web.UI.WebControls.DropDownList JobFunctionList;
		protected System.Web.UI.WebControls.TextBox newJobTitle;
		protected System.Web.UI.WebControls.DropDownList JobTitleList;
		protected System.Web.UI.WebControls.DropDownList LevelofPositionList;
		protected System.Web.UI.WebControls.Button btnAddNew;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator2;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator3;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator4;
		protected System.Web.UI.WebControls.Label errorMessage;
		protected Admin.Controls.Navigator menu;

		#region Events

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				BindLevelMatrix();
				BindManagementFunctionMatrix();
				BindJobTitle();
				doSearch();
			}
			// Page_Load runs before postback event handlers, so a message set by a click handler
			// later in the same request is still shown.
			errorMessage.Text="";
			errorMessage.Visible=false;
		}
		
		#region private methodss

		public void BindJobTitle()
		{
			// The "0" placeholder at index 0 is how btnAddNew_Click tells "no existing title
			// picked" from a real selection.
			this.JobTitleList.DataSource=GetJobTitle();
			this.JobTitleList.DataValueField="Sid";
			this.JobTitleList.DataTextField="Description";
			this.JobTitleList.DataBind();
		}

		private System.Collections.ArrayList GetJobTitle()
		{
			JobTitleEntity init=new JobTitleEntity();
			init.Sid=0;
			init.Description="*** Select Job Title ***";
			System.Collections.ArrayList ret =JobMatrixService.GetJobTitleList("");
			// Inserting at 0 keeps the placeholder first, ahead of every entry the service
			// returns.
			ret.Insert(0,init);
			return ret;
		}

		
		public void BindLevelMatrix()
		{
			this.LevelofPositionList.DataSource=GetLevelMatrix();
			this.LevelofPositionList.DataValueField="Sid";
			this.LevelofPositionList.DataTextField="Description";
			this.LevelofPositionList.DataBind();
		}

		private System.Collections.ArrayList GetLevelMatrix()
		{
			MatrixEntity init=new MatrixEntity();
			init.Sid=0;
			init.Description="*** Select Level of Position ***";
			System.Collections.ArrayList ret =JobMatrixService.GetLevelMatrix();
			ret.Insert(0,init);
			return ret;
		}
		
		public void BindManagementFunctionMatrix()
		{
			this.JobFunctionList.DataSource=GetManagementFunctionList();
			this.JobFunctionList.DataValueField="Sid";
			this.JobFunctionList.DataTextField="Description";
			this.JobFunctionList.DataBind();
		}
		
		private System.Collections.ArrayList GetManagementFunctionList()
		{
			MatrixEntity init=new MatrixEntity();
			init.Sid=0;
			init.Description="*** Select Management Function ***";
			System.Collections.ArrayList ret =JobMatrixService.GetManagementFunctionList();
			ret.Insert(0,init);
			return ret;
		}
		#endregion private methodss

		#endregion

		#region mapping save
		/// <summary>
		/// Two paths: with an existing title selected, only the mapping is inserted; otherwise the
		/// typed title is inserted first and the id it returns is used for the mapping.
		/// </summary>
		private void btnAddNew_Click(object sender, System.EventArgs e)
		{	
			string jt ="";
			int result=0;

			if(JobTitleList.SelectedValue!="0")
			{
				result =JobMatrixService.InsertJobTitleMapJobFunction(Convert.ToInt32(JobTitleList.SelectedValue),
													Convert.ToInt32(JobFunctionList.SelectedValue),
													Convert.ToInt32(LevelofPositionList.SelectedValue));
				// A positive result from the mapping insert is treated as a duplicate, and the
				// handler stops before refreshing anything.
				if(result > 0) 
				{
					errorMessage.Text = "Same relationship already exists.";
					errorMessage.Visible = true;
					return;
				}
				jt= JobTitleList.SelectedItem.ToString().ToLower();
			}
			else
			{
				int result1=JobMatrixService.InsertJobTitle(newJobTitle.Text);
				// A return of 0 means the title was not inserted, so no mapping is attempted; any
				// other value is passed on as the new title's id.
				if(result1 == 0) 
				{
					errorMessage.Text = "Same job title already exists.";
					errorMessage.Visible = true;
					return;
				}
				JobMatrixService.InsertJobTitleMapJobFunction(result1,
									Convert.ToInt32(JobFunctionList.SelectedValue),
									Convert.ToInt32(LevelofPositionList.SelectedValue));
				jt = newJobTitle.Text.ToLower();
				newJobTitle.Text="";
				GetJobTitle();
				// The list is rebound so that the newly added title appears as a choice.
				BindJobTitle();
			}

			// The grid is refreshed only when the affected title contains the current search text,
			// ignoring case; for example, a search of "eng" and the title "Senior Engineer" gives
			// IndexOf of 7, which is at least 0, so the grid is refreshed.
			if(jt.IndexOf(jobTitleName.Text.Trim().ToLower())  >= 0 )
			{
				doSearch();
			}
			else if(jobTitleName.Text.Trim() == "")
			{
				doSearch();
			}
		}
		#endregion mapping save

		#region search
		private void btnFindRelationship_Click(object sender, System.EventArgs e)
		{
			doSearch();
		}
		private void doSearch()
		{
			string strSearchJobTitle="";
			if(jobTitleName.Text.Trim() != "")
			{
				// Non-empty search text is wrapped in % signs as a LIKE pattern; empty text passes
				// an empty string to the service.
				strSearchJobTitle = "%" + jobTitleName.Text.Trim() +"%";
			}
			System.Collections.ArrayList SearchResult=JobMatrixService.GetJobTitleMapJobFunctionList(strSearchJobTitle,"JobTitleName");
			if(SearchResult.Count>0)
			{
				// Clamps the page when it starts past the end, as happens after deleting the last
				// row of a page. With PageSize 10, page 3 (start 30) and 25 rows, the new page is
				// (25-1)/10 = 2. Without this, DataBind would fail on an out-of-range page.
				if(existingRelationship.CurrentPageIndex * existingRelationship.PageSize >= SearchResult.Count)
				{
					existingRelationship.CurrentPageIndex = (SearchResult.Count - 1) / existingRelationship.PageSize;
				}
				existingRelationship.DataSource=SearchResult;
				existingRelationship.DataBind();
				existingRelationship.Visible=true;
			}
			else
			{
				// An empty result hides the grid instead of binding zero rows.
				existingRelationship.Visible=false;
			}
		}
		#region event handlers
		private void existingRelationship_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			this.existingRelationship.EditItemIndex = e.Item.ItemIndex;
			// Searching is disabled while a row is in edit mode, because a new search could move
			// or drop the row being edited.
			this.btnFindRelationship.Enabled=false;
			this.fillDropDownLists();
		}
		/// <summary>
		/// Rebinds the grid first so the edit row exists, then fills its two drop-downs from the
		/// top-level lists and selects the row's current values.
		/// </summary>
		private void fillDropDownLists()
		{
			this.doSearch();
			if(this.existingRelationship.EditItemIndex != -1)
			{
				DropDownList jfDDL = (DropDownList)this.existingRelationship.Items[this.existingRelationship.EditItemIndex].Cells[1].FindControl("JobFunctionList1");
				DropDownList lpDDL ;
				// The row's current value travels in DataTextFormatString; it is read and then
				// cleared, and an empty value becomes "0".
				string selectedValue=jfDDL.DataTextFormatString;
				jfDDL.DataTextFormatString="";
				if(selectedValue == "")
				{
					selectedValue="0";
				}
				int cnt=this.JobFunctionList.Items.Count;
				for(int i=0;i<cnt;i++)
				{
					jfDDL.Items.Add(new ListItem(this.JobFunctionList.Items[i].Text,this.JobFunctionList.Items[i].Value));
				}
				// Drops the copied placeholder, so an edited row cannot be saved with "0" picked.
				jfDDL.Items.RemoveAt(0);
				try
				{
					// Setting a value that no item has throws, which sends control to the
					// fallback.
					jfDDL.SelectedValue=selectedValue;
				}
				catch
				{
					// Once the placeholder is gone no item has value "0", so the first remaining
					// item is selected when the stored value is missing from the list.
					jfDDL.SelectedIndex=0;
				}
			
				lpDDL= (DropDownList)this.existingRelationship.Items[this.existingRelationship.EditItemIndex].Cells[2].FindControl("LevelofPositionList1");
				selectedValue=lpDDL.DataTextFormatString;
				lpDDL.DataTextFormatString="";
				if(selectedValue == "")
				{
					selectedValue="0";
				}
				cnt=this.LevelofPositionList.Items.Count;
				for(int i=0;i<cnt;i++)
				{
					lpDDL.Items.Add(new ListItem(this.LevelofPositionList.Items[i].Text,this.LevelofPositionList.Items[i].Value));
				}
				lpDDL.Items.RemoveAt(0);
				try
				{
					lpDDL.SelectedValue=selectedValue;
				}
				catch
				{
					// Same fallback as for the function list: when the stored level is not among
					// the items, the first level is selected.
					lpDDL.SelectedIndex=0;
				}
			}
		}
	
		private void existingRelationship_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			this.btnFindRelationship.Enabled=true;
			// EditItemIndex -1 leaves edit mode; searching is allowed again.
			this.existingRelationship.EditItemIndex = -1;
			this.doSearch();			
		}
		
		private void existingRelationship_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			int sid;
			int jobfunction = Convert.ToInt32(((DropDownList)e.Item.Cells[1].FindControl("JobFunctionList1")).SelectedValue);
			int levelofposition = Convert.ToInt32(((DropDownList)e.Item.Cells[2].FindControl("LevelofPositionList1")).SelectedValue);
			int jobtitle = Convert.ToInt32( e.Item.Cells[3].Text);
			sid = (int)this.existingRelationship.DataKeys[e.Item.ItemIndex];
			// A return of 0 means the update succeeded; anything else is reported as a duplicate,
			// and the row stays in edit mode so the choice can be changed.
			if(JobMatrixService.UpdateJobTitleMapJobFunction(sid,jobtitle,jobfunction,levelofposition) == 0)
			{
				this.btnFindRelationship.Enabled=true;
				existingRelationship.EditItemIndex =-1;
				doSearch();
			}
			else
			{
				errorMessage.Text = "Same relationship already exists.";
				errorMessage.Visible = true;
			}
		}
  
		private void existingRelationship_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only ordinary and alternating rows get the prompt; header, footer and edit rows are
			// skipped.
			if((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
			{
				//Retrieve the Linkbutton control from the relevant cell in the current row
				string confirmMessage="return confirm('Are you sure you want to delete this mapping relationship?')";
				LinkButton deleteButton =(LinkButton) e.Item.FindControl("DeleteButton");
				// If the confirm returns false, the browser does not post back, so DeleteCommand
				// never runs.
				deleteButton.Attributes.Add("onclick", confirmMessage);
			}
		}
	
		private void existingRelationship_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			int sid = (int)this.existingRelationship.DataKeys[e.Item.ItemIndex];
			JobMatrixService.DeleteJobTitleMapJobFunction(sid);
			// Rebinding through doSearch moves the page back if the deleted row was the last one
			// on it.
			this.doSearch();
		}
	
		private void existingRelationship_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.existingRelationship.CurrentPageIndex=e.NewPageIndex;
			this.doSearch();
		}
		#endregion event handlers
		#endregion search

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
			this.btnFindRelationship.Click += new System.EventHandler(this.btnFindRelationship_Click);
			this.existingRelationship.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.existingRelationship_ItemCreated);
			this.existingRelationship.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.existingRelationship_PageIndexChanged);
			this.existingRelationship.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.existingRelationship_CancelCommand);
			this.existingRelationship.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.existingRelationship_EditCommand);
			this.existingRelationship.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.existingRelationship_UpdateCommand);
			this.existingRelationship.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.existingRelationship_DeleteCommand);
			this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
