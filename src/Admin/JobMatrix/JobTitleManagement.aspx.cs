/*
 * Lists, searches, adds, renames and deletes job titles through JobMatrixService, showing them in
 * a paged, editable DataGrid. Every handler ends in doSearch, which reloads the list from the
 * search box text and rebinds the grid. Grid state such as the edit row or page index must
 * therefore be set before that call. Page_Load searches only on the first request; on postbacks
 * the event handlers do the rebinding.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Admin.Common;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using BrilaBex.BusinessRules;

namespace Admin.JobMatrix
{
public class JobTitleManagement : System.Web.UI.Page
{
	#region Controls Declaration 
	

    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.Label errorMessage;
    protected System.Web.UI.WebControls.TextBox jobTitleName;
    protected System.Web.UI.WebControls.Button btnFindJobTitle;
    protected System.Web.UI.WebControls.DataGrid existingJobTitle;
    protected System.Web.UI.WebControls.TextBox newJobTitle;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected System.Web.UI.WebControls.Button btnAddNew;
	
	#endregion Controls Declaration
	
	#region Form Events
	
	private void Page_Load(object sender, System.EventArgs e)
		{
        ToolsClass.SetUpKeyDownFunction(jobTitleName, btnFindJobTitle);
        ToolsClass.SetUpKeyDownFunction(newJobTitle, btnAddNew);
        // Cleared on every request, so a duplicate message from an earlier postback disappears
        // unless a handler sets it again.
        errorMessage.Text = "";
        errorMessage.Visible = false;

        if (!this.Page.IsPostBack)
        {
            doSearch();
        }
    }			
		 
	

	#endregion Form Events
	
	#region Web Form Designer generated code
  /// <summary>
  /// Builds client script that clicks the named button of the first form when Enter (key code 13)
  /// is pressed and returns false to stop the default submit; other keys return true.
  /// </summary>
  private string GetKeyDownFunction(string buttonName)
  {
    string KDF = "if ((event.which && event.which == 13) || ";
    KDF += "(event.keyCode && event.keyCode == 13))";
    KDF = KDF + "{document.forms[0]." + buttonName + ".click();return false;}";
    KDF += "else return true;";
    return KDF;
  }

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
			
      this.btnFindJobTitle.Click += new System.EventHandler(this.btnFindJobTitle_Click);
      this.existingJobTitle.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.existingJobTitle_ItemCreated);
      this.existingJobTitle.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.existingJobTitle_PageIndexChanged);
      this.existingJobTitle.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.existingJobTitle_CancelCommand);
      this.existingJobTitle.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.existingJobTitle_EditCommand);
      this.existingJobTitle.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.existingJobTitle_UpdateCommand);
      this.existingJobTitle.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.existingJobTitle_DeleteCommand);
      this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
      this.Load += new System.EventHandler(this.Page_Load);

		}

		#endregion
		
		private void doSearch()
		{
           string criteria = "";
		  // build a match string with wildcards on both sides so all text that contains the criteria will match
		  if (jobTitleName.Text.Trim() != "")
          {
              criteria = "%" + jobTitleName.Text.Trim() + "%";
          }

          // An empty or blank search box passes an empty criteria string rather than a wildcard
          // pattern.
          ArrayList jobTitles = JobMatrixService.GetJobTitleList(criteria);
          if (jobTitles.Count > 0)
          {
              // Ceiling division gives the page count: 25 titles with PageSize 10 gives (25 + 9) /
              // 10 = 3 pages. A current index of 3, left over after deletions, is clamped to 2 so
              // the grid is not bound to a page that no longer exists.
              int pageCount = (jobTitles.Count + existingJobTitle.PageSize - 1) / existingJobTitle.PageSize;
              if (existingJobTitle.CurrentPageIndex >= pageCount)
                  existingJobTitle.CurrentPageIndex = pageCount - 1;
              existingJobTitle.DataSource = jobTitles;
              existingJobTitle.DataBind();
              existingJobTitle.Visible = true;
          }
          else
              existingJobTitle.Visible = false;
		}

        private void btnFindJobTitle_Click(object sender, System.EventArgs e)
		{
			doSearch();
		}

        private void btnAddNew_Click(object sender, System.EventArgs e)
		{
            // A return of 0 is treated as a duplicate title; the text box keeps its value so the
            // user can correct it.
            int iReturn = JobMatrixService.InsertJobTitle(newJobTitle.Text);
            if (iReturn == 0)
            {
                errorMessage.Text = "Same job title already exists.";
                errorMessage.Visible = true;
            }
            else
            {
                this.newJobTitle.Text = "";
		        doSearch();
		    }
		}

		private void existingJobTitle_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// The edit row is set before rebinding so that row renders with edit controls.
			existingJobTitle.EditItemIndex = e.Item.ItemIndex;
			doSearch();
		}

		private void existingJobTitle_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows carry DeleteButton; header, footer and pager rows are skipped. If the
			// browser confirm is cancelled it returns false and no postback happens.
			if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
			{
                string deleteMessage = "return confirm('Caution, to delete this job title will also delete all existing job title map relationships associated with this job title as well. Are you sure you want to continue?')";
				LinkButton urlButton =  (LinkButton)e.Item.FindControl("DeleteButton");
				urlButton.Attributes.Add("onclick",deleteMessage);
			}
		}

		private void existingJobTitle_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
            // DataKeys is indexed by the row's position on the current page, matching
            // e.Item.ItemIndex.
            int jobTitleId = Convert.ToInt32(existingJobTitle.DataKeys[e.Item.ItemIndex]);
			// Assumes the first column's first control in edit mode is the name TextBox.
			string jobTitleName = ((System.Web.UI.WebControls.TextBox)(e.Item.Cells[0].Controls[0])).Text;
            int iReturn = JobMatrixService.UpdateJobTitle(jobTitleId, jobTitleName);
            // Here a result greater than zero means a duplicate, the opposite sense of
            // InsertJobTitle's result. On a duplicate the row stays in edit mode.
            if (iReturn > 0)
            {
                errorMessage.Text = "Same job title already exists.";
                errorMessage.Visible = true;
            }
            else
            {
			    existingJobTitle.EditItemIndex = -1;
			    doSearch();
            }
		}

		private void existingJobTitle_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
            int jobTitleId = Convert.ToInt32(existingJobTitle.DataKeys[e.Item.ItemIndex]);

            JobMatrixService.DeleteJobTitle(jobTitleId);
			// Rebinding after a delete relies on doSearch's page clamp when the last row of the
			// last page is removed.
			doSearch();
		}		

		private void existingJobTitle_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			existingJobTitle.EditItemIndex = -1;
			doSearch();
		}

		private void existingJobTitle_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			existingJobTitle.CurrentPageIndex = e.NewPageIndex;
			doSearch();
		}
				
	}
}
