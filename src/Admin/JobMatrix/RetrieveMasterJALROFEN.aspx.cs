/*
 * Lets an admin link master Goals, Responsibilities or Winning Attributes records to one job
 * matrix data set, which is chosen by the ID query value; displayCode 1, 2 or 3 picks the kind.
 * Page_Load sets the mode from the query string, then the headings, the visible edit panel and
 * JALROFENKind, and binds the unmapped list only on the first request. Filter and reset postbacks
 * bind again through the filter control's callback. The Add button links the checked rows, and
 * each create button adds a new master record, links it and returns to a URL kept in Session.
 * JALROFENSid is shared state: each insert links whatever id it holds at that moment.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;

using Admin.Common;
using Admin.Controls;

namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for RetrieveMasterJALROFEN.
	/// </summary>
	public class RetrieveMasterJALROFEN : System.Web.UI.Page
	{
		protected Admin.Controls.JALROFENControl controlJALROFEN;
		protected System.Web.UI.WebControls.Label headerMessage;
		protected Admin.Controls.Navigator menu;
		protected Admin.Controls.MatrixDataSetControl controlMatrixDataSet;
		protected Admin.Controls.JobGoalEdit controlJobGoalEdit;
		protected Admin.Controls.JobResponsibilityEdit controlJobResponsibilityEdit;
		protected Admin.Controls.JobWinningAttrsEdit controlJobWinningAttrEdit;
		protected Admin.Controls.FilterControl controlFilter;
		protected System.Web.UI.WebControls.Button add;
		protected System.Web.UI.WebControls.Label createNewHeaderMessage;
		protected System.Web.UI.WebControls.Panel pannelJobGoalEdit;
		protected System.Web.UI.WebControls.Panel panelJobResponsibilityEdit;
		protected System.Web.UI.WebControls.Panel panelJobWinningAttrEdit;
		protected System.Web.UI.WebControls.Button buttonAddJobGoal;
		protected System.Web.UI.WebControls.Button buttonJobResponsibility;
		protected System.Web.UI.WebControls.Button buttonJobWinningAttr;
		protected System.Web.UI.WebControls.Button buttonSearchAndCreateJobGoal;
		protected System.Web.UI.WebControls.Button buttonSearchAndCreateJobResponsibility;
		protected System.Web.UI.WebControls.Button buttonSearchAndCreateJobWinningAttr;
		protected System.Web.UI.HtmlControls.HtmlTableRow EditJALROFENMaster;

		/// <summary>
		/// Set only from the displayCode query value; it picks which master list, heading and edit
		/// panel are used.
		/// </summary>
		private DISPLAYMODE displayMode = DISPLAYMODE.UNKNOWN;
		private string JALROFENKind = "";
		private int sid = 0;
		private int matrixDataSetSid = 0;
		/// <summary>
		/// Id of the master record that the next link insert will attach; it is set from a checked
		/// row or from a newly created record just before each insert.
		/// </summary>
		private int JALROFENSid = 0;
		private int displayCode = 0;
		/// <summary>
		/// True only when the filter button caused the postback, so BindData filters the list
		/// instead of showing all of it.
		/// </summary>
		private bool IsFilterOn = false;
		/// <summary>
		/// Stays empty unless BindData(IList) fills it; DisplayMessage shows it only when it is not
		/// empty.
		/// </summary>
		private string displayMessage = "";
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			EditJALROFENMaster.Visible = false;
            object QueryString = null;
			QueryString = Request.QueryString["ID"];
			// Without an ID query value the page does nothing beyond hiding the edit row.
			if (QueryString != null)
			{
				matrixDataSetSid = Convert.ToInt32(QueryString);
				PopulateMatrixDataSet();
                string QueryStringText = "displayCode";
				QueryString = Request.QueryString[QueryStringText];
				if (QueryString == null)
				{
					displayMode = DISPLAYMODE.UNKNOWN;
				}
				else
				{
					displayCode = Convert.ToInt32(QueryString);
					SetDisplayMode(displayCode);
				}
				// Order matters: mode, then text and JALROFENKind, then BindData, since inserts and
				// messages read JALROFENKind.
				SetDisplayText();
				controlJALROFEN.IsCheckBoxSidVisible = true;
				ToggleExistingJALROFENControlButton();
                
				// Postbacks skip this bind; the list is rebound by the filter callback or by the
				// Add button handler.
				if (!IsPostBack)
				{

					BindData();
				}
				//Get events that result in  a Postback			    
			    if (Request.Form["controlFilter$filterButton"]!=null)
				{
				  IsFilterOn = true;
				  // When the filter control invokes its callback, Search rebinds with IsFilterOn
				  // set, so the list is filtered; the reset button subscribes the same handler
				  // without the flag, so the full list comes back.
				  controlFilter.FilterCallBack += new FilterDelegate(Search);
				}
				else
					if (Request.Form["controlFilter$resetButton"]!=null)
					controlFilter.FilterCallBack += new FilterDelegate(Search); 
					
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
			this.buttonAddJobGoal.Click += new System.EventHandler(this.buttonAddJobGoal_Click);
			this.buttonSearchAndCreateJobGoal.Click += new System.EventHandler(this.buttonSearchAndCreateJobGoal_Click);
			this.buttonJobResponsibility.Click += new System.EventHandler(this.buttonJobResponsibility_Click);
			this.buttonSearchAndCreateJobResponsibility.Click += new System.EventHandler(this.buttonSearchAndCreateJobResponsibility_Click);
			this.buttonJobWinningAttr.Click += new System.EventHandler(this.buttonJobWinningAttr_Click);
			this.buttonSearchAndCreateJobWinningAttr.Click += new System.EventHandler(this.buttonSearchAndCreateJobWinningAttr_Click);
			this.add.Click += new System.EventHandler(this.add_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Target of the filter control's callback; it rebinds with the current mode and filter
		/// flag.
		/// </summary>
		private void Search()
		{
			BindData();
		}

		private void PopulateMatrixDataSet()
		{
			controlMatrixDataSet.DataSource = GetJobMatrixDataSet(matrixDataSetSid, 0, 0, 0, 0);
		}

		/// <summary>
		/// Passes the data set id, with zero for each of the other four arguments.
		/// </summary>
		private ArrayList GetJobMatrixDataSet(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
		{
			return JobMatrixService.GetJobMatrixDataSet(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);
		}

		/// <summary>
		/// 1 maps to goals, 2 to responsibilities and 3 to winning attributes; any other number,
		/// such as 0 or 4, gives UNKNOWN.
		/// </summary>
		private void SetDisplayMode(int displayCode)
		{
			switch (displayCode)
			{
				case 1:
					displayMode = DISPLAYMODE.GOALS;
					break;
				case 2:
					displayMode = DISPLAYMODE.RESPONSIBILITIES;
					break;
				case 3:
					displayMode = DISPLAYMODE.WINNINGATTRIBUTES;
					break;
				default:
					displayMode = DISPLAYMODE.UNKNOWN;
					break;
			}
		}

		/// <summary>
		/// Besides setting the headings, each known mode shows its own edit panel; the unknown mode
		/// shows none and sets the kind to "Unknown".
		/// </summary>
		private void SetDisplayText()
		{
			switch (displayMode)
			{
				case DISPLAYMODE.GOALS:
					headerMessage.Text = "Unmapped Goals";
					createNewHeaderMessage.Text = "Manage Goals Master record";
					pannelJobGoalEdit.Visible = true;
					// JALROFENKind is passed to the insert and update calls as the kind of record, so
					// these strings must match what the service expects.
					JALROFENKind = "Goals";
					break;
				case DISPLAYMODE.RESPONSIBILITIES:
					headerMessage.Text = "Unmapped Responsibilities";
					createNewHeaderMessage.Text = "Create new Responsibilities Master record";
					panelJobResponsibilityEdit.Visible = true;
					JALROFENKind = "Responsibilities";
					break;
				case DISPLAYMODE.WINNINGATTRIBUTES:
					headerMessage.Text = "Unmapped Winning Attributes";
					createNewHeaderMessage.Text = "Create new Winning Attributes Master record";
					panelJobWinningAttrEdit.Visible = true;
					JALROFENKind = "Winning Attributes";
					break;
				default:
					headerMessage.Text = "Unknown";
					createNewHeaderMessage.Text = "Unknown";
					JALROFENKind = "Unknown";
                    break;
			}
		}
//		First, SetDisplayMode
//      Second, SetDisplayText 
//      Then,BindData()

        private void BindData()
		{
			// In UNKNOWN mode no case matches, so list stays null and the control's DisplayCode
			// keeps its previous value.
			ArrayList list = null;

			switch (displayMode)
			{
				case DISPLAYMODE.GOALS: list = GetGoalsMaster(matrixDataSetSid);
					controlJALROFEN.DisplayCode = 1;
					break;
				case DISPLAYMODE.RESPONSIBILITIES: list = GetResponsibilitiesMaster(matrixDataSetSid);
					controlJALROFEN.DisplayCode = 2;
					break;
				case DISPLAYMODE.WINNINGATTRIBUTES: list = GetWinningAttributesMaster(matrixDataSetSid);
					controlJALROFEN.DisplayCode = 3;
					break;
			} 
			// The filter uses the column, text and operand chosen in the filter control, and
			// afterwards the Search handler is taken off the callback.
			if (IsFilterOn)
			{    
				ViewProperties objView = new ViewProperties(list);
				objView.ApplyFilter(controlFilter.FilterColumnsListSelectedText , controlFilter.FilterStrTextBox, controlFilter.FilterOperand);
				controlJALROFEN.DataSource = objView.FilteredList;
				controlFilter.FilterCallBack -= new FilterDelegate(Search);
				}
			else
			{
				// Without a filter, the filter control is given the list control's columns to
				// choose from.
				controlJALROFEN.DataSource = list;
				controlFilter.FilterColumnsDataSource = controlJALROFEN.ColumnList;
			}
		}


		/// <summary>
		/// Binds a list supplied by the caller instead of fetching one; the list must be an
		/// ArrayList, as the cast below requires.
		/// </summary>
		private void BindData(IList list)
		{
			ArrayList arrayList = null ;

			switch (displayMode)
			{
				case DISPLAYMODE.GOALS: controlJALROFEN.DisplayCode = 1;
					break;
				case DISPLAYMODE.RESPONSIBILITIES: controlJALROFEN.DisplayCode = 2;
					break;
				case DISPLAYMODE.WINNINGATTRIBUTES: controlJALROFEN.DisplayCode = 3;
					break;
			}
			arrayList = (System.Collections.ArrayList) list;

			// An empty list with no earlier message sets a prompt built from JALROFENKind; in
			// goals mode it reads "Goals does not exist in master table. Use Add New button to
			// insert new record."
			if (arrayList.Count == 0 && displayMessage.Length == 0)
			{
				displayMessage = string.Format("{0} does not exist in master table. Use Add New button to insert new record.", JALROFENKind);
			}

			DisplayMessage();
            if (IsFilterOn)
			{    
				ViewProperties objView = new ViewProperties(arrayList);
				objView.ApplyFilter(controlFilter.FilterColumnsListSelectedText , controlFilter.FilterStrTextBox, controlFilter.FilterOperand);
				controlJALROFEN.DataSource = objView.FilteredList;
				controlFilter.FilterCallBack -= new FilterDelegate(Search);
			}
			else
			{
				controlJALROFEN.DataSource = arrayList;
				controlFilter.FilterColumnsDataSource = controlJALROFEN.ColumnList;
			}
		}

		private bool InsertJobMatrixDataSetJALROFEN()
		{
			// Inserts a link from the current data set to JALROFENSid, so JALROFENSid must be set first.
			return JobMatrixService.InsertJobMatrixDataSetJALROFEN("", matrixDataSetSid, JALROFENSid, JALROFENKind, 0, 0, true);
		}

		/// <summary>
		/// Identifies the row to change by the sid field and passes the same data set, master id
		/// and kind as an insert.
		/// </summary>
		private bool UpdateJobMatrixDataSetJALROFEN()
		{
			return JobMatrixService.UpdateJobMatrixDataSetJALROFEN(sid, "", matrixDataSetSid, JALROFENSid, JALROFENKind, 0, 0, true);
		}

		private ArrayList GetGoalsMaster(int matrixDataSetSid)
		{
			return JobMatrixService.GetGoalsMaster(matrixDataSetSid);
		}

		private ArrayList GetResponsibilitiesMaster(int matrixDataSetSid)
		{
			return JobMatrixService.GetResponsibilitiesMaster(matrixDataSetSid);
		}

		private ArrayList GetWinningAttributesMaster(int matrixDataSetSid)
		{
			return JobMatrixService.GetWinningAttributesMaster(matrixDataSetSid);
		}

		/// <summary>
		/// Each checked row's checkbox Text is parsed as a master id and linked at once, so three
		/// checked rows give three inserts, and JALROFENSid ends up holding the last one.
		/// </summary>
		private void DetermineSelection()
		{
			foreach(DataGridItem item in controlJALROFEN.GetDataGridItems)
			{
				CheckBox JALROFENCheckBox = (CheckBox)item.FindControl("checkBoxSid");
				if (JALROFENCheckBox != null)
				{
					if (JALROFENCheckBox.Checked == true )
					{
						JALROFENSid = Convert.ToInt32(JALROFENCheckBox.Text);
						InsertJobMatrixDataSetJALROFEN();
					}
				}
			} 

		}
		private void add_Click(object sender, System.EventArgs e)
		{
			DetermineSelection();
			// OnLoad raises Load again, so Page_Load reruns and resets the mode, text and
			// JALROFENKind from the query string; because this is a postback it does not bind, so
			// BindData follows to show the list after the inserts.
			OnLoad(e);
			BindData();
		}

		/// <summary>
		/// Builds a goal from the edit control's description and display flag, saves it as the
		/// current admin user, then links it to the data set.
		/// </summary>
		private void CreateNewGoal()
		{
			JobGoal newJobGoal = new JobGoal();
			newJobGoal.Name = controlJobGoalEdit.Description;
			newJobGoal.IsDisplayed = controlJobGoalEdit.IsDisplay;
            CommonFunctions common = new CommonFunctions();            
			// The new record's id becomes JALROFENSid, so the link insert that follows attaches this
			// record.
			JALROFENSid = JobGoalService.AddGoal(newJobGoal, 0, common.GetAdminUser());
			InsertJobMatrixDataSetJALROFEN();
		}
		private void CreateNewResponsibility()
		{
			JobResponsibility newJobResponsibility = new JobResponsibility();
			newJobResponsibility.Name = controlJobResponsibilityEdit.Description;
			newJobResponsibility.IsDisplayed = controlJobResponsibilityEdit.IsDisplay;
            CommonFunctions common = new CommonFunctions();
			JALROFENSid = JobResponsibilityService.AddResponsibility(newJobResponsibility, 0, common.GetAdminUser());
			InsertJobMatrixDataSetJALROFEN();
		}

		private void CreateNewJobWinningAttribute()
		{
			JobWinningAttribute newJobWinningAttribute = new JobWinningAttribute();
			newJobWinningAttribute.Name = controlJobWinningAttrEdit.Description;
			newJobWinningAttribute.IsDisplayed = controlJobWinningAttrEdit.IsDisplay;
			// The winning attribute also gets its category from the edit control's CategoryId
			// before it is saved.
			JobWinningAttrCategory owner = new JobWinningAttrCategory(controlJobWinningAttrEdit.CategoryId);
			newJobWinningAttribute.JobWinningAttrCategory = owner;
            CommonFunctions common = new CommonFunctions();
			JALROFENSid = JobWinningAttrService.AddWinningAttr(newJobWinningAttribute, 0, common.GetAdminUser());
			InsertJobMatrixDataSetJALROFEN();
		}


		/// <summary>
		/// Hides the submit and cancel buttons of all three edit controls, so only this page's own
		/// create buttons save a new record.
		/// </summary>
		private void ToggleExistingJALROFENControlButton()
		{
			controlJobGoalEdit.IsSubmitButtonVisible = false;
			controlJobGoalEdit.IsCancelButtonVisible = false;
			controlJobResponsibilityEdit.IsSubmitButtonVisible = false;
			controlJobResponsibilityEdit.IsCancelButtonVisible = false;
			controlJobWinningAttrEdit.IsSubmitButtonVisible = false;
			controlJobWinningAttrEdit.IsCancelButtonVisible = false;
		}

		/// <summary>
		/// Creates and links the goal, then returns to the stored URL if there is one; otherwise
		/// the page stays as it is.
		/// </summary>
		private void buttonAddJobGoal_Click(object sender, System.EventArgs e)
		{
			CreateNewGoal();
			Redirect();
		}

		private void buttonJobResponsibility_Click(object sender, System.EventArgs e)
		{
			CreateNewResponsibility();
			Redirect();
		}

		private void buttonJobWinningAttr_Click(object sender, System.EventArgs e)
		{
			CreateNewJobWinningAttribute();
			Redirect();
		}

		private void Redirect()
		{
			// The return URL is read from Session; a missing or empty value leaves the user on
			// this page.
			Object returnPath = Session["RetrieveMasterJALROFEN"];

			if (returnPath == null) 
			{
				return;
			}
			string url = returnPath.ToString();
			if (url.Length == 0)
				return;
			
			// Because the key is removed first, a later create on this page redirects only if the
			// key is set again; Response.Redirect ends the current response.
			Session.Remove ("RetrieveMasterJALROFEN");
			Response.Redirect(url);
		}

		private void buttonSearchAndCreateJobGoal_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonSearchAndCreateJobResponsibility_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonSearchAndCreateJobWinningAttr_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The message reaches the browser as an inline script alert written straight into the
		/// response.
		/// </summary>
		private void DisplayMessage()
		{
			if(displayMessage != string.Empty)
			{
                Response.Write(string.Format("<script>javascript:alert('{0}');</script>", displayMessage));
            }
		}
	}//RetrieveMasterJALROFEN
}//Admin.JobMatrix
