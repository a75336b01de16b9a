namespace Admin.JobMatrix
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using Admin.Controls;
	using SciRec.DBUtils;
	using Brilabex.Admin.Biz.Service;
	using Brilabex.Admin.Biz.Entity;
	using Admin.Common;

	/// <summary>
	/// <para>This page lists all the goals ,Job Responsibilities ,Job Winning attributes
	/// as a grid and provides the user an edit functionality to ceate a new record either
	/// goal(Master) or responsibilty(Master) or Job Winning Attributes(Master)</para>
	/// </summary>
	public class BrowseMasterJALROFEN : System.Web.UI.Page
	{
		#region constantsVariables
		private int displayCode = 0;
		private bool IsFilterOn = false;
		#endregion
		#region enumTypes
		private DISPLAYMODE displayMode = DISPLAYMODE.UNKNOWN;
		#endregion
		#region ControlDeclarations
		protected Admin.Controls.Navigator menu;
		protected Admin.Controls.JALROFENControl controlJALROFEN;
		protected Admin.Controls.FilterControl controlFilter;
		protected System.Web.UI.WebControls.Label message;
		protected System.Web.UI.WebControls.Label createNewHeaderMessage;
		protected System.Web.UI.WebControls.Button buttonAddJobGoal;
		protected System.Web.UI.WebControls.Panel pannelJobGoalEdit;
		protected System.Web.UI.WebControls.Button buttonJobResponsibility;
		protected System.Web.UI.WebControls.Panel panelJobResponsibilityEdit;
		protected System.Web.UI.WebControls.Button buttonJobWinningAttr;
		protected System.Web.UI.WebControls.Panel panelJobWinningAttrEdit;
		protected Admin.Controls.JobGoalEdit controlJobGoalEdit;
		protected Admin.Controls.JobResponsibilityEdit controlJobResponsibilityEdit;
		protected Admin.Controls.JobWinningAttrsEdit controlJobWinningAttrEdit;
		protected System.Web.UI.WebControls.Label headerMessage;
		#endregion

		#region Event methods
		/// <summary>
		/// OnPageload event.This is called firstly wheneverd the page if anywhere clicked and the
		/// ecent is raised.
		/// It diaplays the Existing Edit Table of Goals ,Responsibilities ,Winning Attribues as per the
		/// page OnLoad condition.
		/// It uses querystring to decide which page is to be shown . querystring is displayCode
		/// 1)If displayCode is 1 then show goals in existing edit table.
		/// 2)If displayCode is 2 then show Job Responsibilities in existing edit table.
		/// 3)If displayCode is 3 then show Winning Attributes in existing edit table.
		/// 
		/// </summary>
		/// <remarks>
		/// <para>Calls: SetDisplayMode(), Search(), SetVisibility(), SetDisplayText(), ToggleExistingJALROFENControlButton().</para>
		/// <para>PreCondition: Page OnLoad or after each post back.</para>
		/// <para>Postcondition: None.</para>
		/// </remarks>
		private void Page_Load(object sender, System.EventArgs e)
		{
		    // The values of the querystring variable must be in any of
			// these three forms only
				//1) ?displayCode=1
				//2) ?displayCode=2
				//3) ?displayCode=3
		     object objDisplayCode = Request.QueryString["displayCode"];
			 // This runs on every request, including postbacks. Without a displayCode nothing is
			 // bound, no header text is set and the edit buttons are not hidden.
			 if(objDisplayCode == null)
			 {
				 this.displayMode = DISPLAYMODE.UNKNOWN;
			 }
			 else
			 {
				 // A displayCode that is not numeric makes Convert.ToInt32 throw. Numbers other
				 // than 1, 2 and 3 lead to UNKNOWN mode.
				 displayCode = Convert.ToInt32(objDisplayCode);
				 SetDisplayMode(displayCode);	
				 if(Request.Form["controlFilter$filterButton"] != null)
				 {
					 IsFilterOn = true;
					 // Search is called back by the filter control. The Get*Master method in use
					 // unhooks it after filtering.
					 controlFilter.FilterCallBack += new FilterDelegate(this.Search);
				 }
				 else if(Request.Form["controlFilter$resetButton"] != null)
				 {
					 // Reset only rehooks Search with IsFilterOn false, so the full list is bound
					 // again.
					 controlFilter.FilterCallBack += new FilterDelegate(this.Search);
				 }
				 
				else
				 {
					// SetVisibility runs only on this path. On filter and reset requests the grid
					// and filter keep their previous visibility.
					Search();
					SetVisibility();
				 }
				// These run on every path that has a displayCode, so the headers and the hidden
				// edit buttons are set again after each postback.
				SetDisplayText();
				ToggleExistingJALROFENControlButton();
			 }
		}		

		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.buttonAddJobGoal.Click += new System.EventHandler(this.buttonAddJobGoal_Click);
			this.buttonJobResponsibility.Click += new System.EventHandler(this.buttonJobResponsibility_Click);
			this.buttonJobWinningAttr.Click += new System.EventHandler(this.buttonJobWinningAttr_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region UserDefinedFunctions
		
		

		/// <summary>
		/// This calls the BindData() which in turns bind all the the edit table and the
		/// grid if any.
		/// </summary>
		/// <remarks>
		/// <para>Calls: BindData()</para>
		/// <para>PreCondition: NONE</para>
		/// <para>Postcondition: None.</para>
		/// </remarks>
		private void Search()
		{
			BindData();
		}

		/// <summary>
		/// This method takes the decision of which form(Edit table) is to be shown based on the
		/// page code which is derived from the querystring .
		/// it again calls GetGoalsMaster(passing sid 0) to get all the goals or job responsibility 
		/// or winning attributes to be rendered in the grid based on the page code .
		/// </summary>
		/// <remarks>
		/// <para>Calls: GetGoalsMaster, GetResponsibilitiesMaster or GetWinningAttributesMaster with sid 0.</para>
		/// <para>PreCondition: none.</para>
		/// <para>Postcondition: None.</para>
		/// </remarks>
		private void BindData()
		{
			// UNKNOWN matches no case, so no DataSource is set and the grid stays as it was.
			switch (displayMode)
			{
				case DISPLAYMODE.GOALS:
					// The grid's DisplayCode uses the same 1, 2 and 3 numbering as the
					// query-string displayCode.
					controlJALROFEN.DisplayCode = 1;
					GetGoalsMaster(0);
					break;
				case DISPLAYMODE.RESPONSIBILITIES:
					controlJALROFEN.DisplayCode = 2;
					GetResponsibilitiesMaster(0);
					break;
				case DISPLAYMODE.WINNINGATTRIBUTES:
					controlJALROFEN.DisplayCode = 3;
					GetWinningAttributesMaster(0);
					break;
			}
		}
		/// <summary>
		/// This method is bound as data to the Edit table and the grid
		/// using the data source property from the groupid supplied (which is derived
		/// from querystring passing through pageload event . )
		/// 
		///This function is called from bindData().
		///Based on a 0 group id it queries the database and populates the data.
		///
		///If the search  button is clicked then the filter function is called to take the input from 
		///the filter control and filter the data with that condition.
		///
		///Now in the end the goals data collected from the database based either the search btn clicked or 
		///not is displayed as it is bounded as a datasource to the grid.
		/// </summary>
		/// <remarks>
		/// <para>Calls: JobMatrixService.GetGoalsMaster().</para>
		/// <para>PreCondition: None.</para>
		/// <para>Postcondition: None.</para>
		/// </remarks>
		private void GetGoalsMaster(int matrixDataSetSid)
		{
			// the first time value of sid is 0 so the give back a data of JobGoals
			ArrayList arrayListJobGoal = JobMatrixService.GetGoalsMaster(matrixDataSetSid);
			// With filtering on, only the filtered rows are bound, and the callback is removed so
			// that the next request does not run Search again.
			if(IsFilterOn)
			{	
				ViewProperties viewProp = new ViewProperties(arrayListJobGoal);
				viewProp.ApplyFilter(controlFilter.FilterColumnsListSelectedText,
				controlFilter.FilterStrTextBox,
				controlFilter.FilterOperand);
				
				// On Filter Button Click source rebinding
				controlJALROFEN.DataSource = viewProp.FilteredList;
				// The callback is removed only on the filtering path, because only the filter
				// button path hooks Search and also sets IsFilterOn.
				controlFilter.FilterCallBack -= new FilterDelegate(this.Search);
			}
			else
			{
				controlJALROFEN.DataSource = arrayListJobGoal;
			}
		}


		/// <summary>
		/// This method is bound as data to the Edit table and the grid
		/// using the data source property from the groupid supplied (which is derived
		/// from querystring passing through pageload event . )
		/// 
		///This function is called from bindData().
		///Based on a 0 group id it queries the database and populates the data.
		///
		///If the search  button is clicked then the filter function is called to take the input from 
		///the filter control and filter the data with that condition.
		///
		///Now in the end the Job Responsibility Table data collected from the database 
		///based either the search btn clicked or 
		///not is displayed as it is bounded as a datasource to the grid.
		/// </summary>
		/// <remarks>
		/// <para>Calls: JobMatrixService.GetResponsibilitiesMaster().</para>
		/// <para>PreCondition: None.</para>
		/// <para>Postcondition: None.</para>
		/// </remarks>
		private void GetResponsibilitiesMaster(int matrixDataSetSid)
		{
			// the first time value of sid is 0 so the give back a data of JobResponsibilities

			ArrayList arrayListJobResponsibilities = JobMatrixService.GetResponsibilitiesMaster(matrixDataSetSid);
			// This follows the same filter and unhook rule as GetGoalsMaster.
			if(IsFilterOn)
			{
				ViewProperties viewProp = new ViewProperties(arrayListJobResponsibilities);
				viewProp.ApplyFilter(controlFilter.FilterColumnsListSelectedText,
				controlFilter.FilterStrTextBox,
				controlFilter.FilterOperand);
				
				// On Filter Button Click source rebinding
				controlJALROFEN.DataSource = viewProp.FilteredList;
				controlFilter.FilterCallBack -= new FilterDelegate(this.Search);
			}
			else
			{
				controlJALROFEN.DataSource = arrayListJobResponsibilities;
			}

		}

		/// <summary>
		/// This method is bound as data to the Edit table and the grid
		/// using the data source property from the groupid supplied (which is derived
		/// from querystring passing through pageload event . )
		/// 
		///This function is called from bindData().
		///Based on a 0 group id it queries the database and populates the data.
		///
		///If the search  button is clicked then the filter function is called to take the input from 
		///the filter control and filter the data with that condition.
		///
		///Now in the end the Job Winning Attribute Table  data collected from the database 
		///based either the search btn clicked or 
		///not is displayed as it is bounded as a datasource to the grid.
		/// </summary>
		/// <remarks>
		/// <para>Calls: JobMatrixService.GetWinningAttributesMaster().</para>
		/// <para>PreCondition: None.</para>
		/// <para>Postcondition: None.</para>
		/// </remarks>
		private void GetWinningAttributesMaster(int matrixDataSetSid)
		{
			// the first time value of sid is 0 so the give back a data of JobWinningAttributes

			ArrayList arrayListJobWinningAttributes = JobMatrixService.GetWinningAttributesMaster(matrixDataSetSid);
			// This follows the same filter and unhook rule as GetGoalsMaster.
			if(IsFilterOn)
			{
				ViewProperties viewProp = new ViewProperties(arrayListJobWinningAttributes);
				viewProp.ApplyFilter(controlFilter.FilterColumnsListSelectedText,
				controlFilter.FilterStrTextBox,
				controlFilter.FilterOperand);
				
				// On Filter Button Click source rebinding
				controlJALROFEN.DataSource = viewProp.FilteredList;
				controlFilter.FilterCallBack -= new FilterDelegate(this.Search);
			}
			else
			{
				controlJALROFEN.DataSource = arrayListJobWinningAttributes;
			}

		}

		/// <summary>
		/// This method visibilises the EditTable as well as the JALROFEN grid control . 
		/// If no recods are there in the grid to be displayed depending upon the page condition 
		/// then the message saying no details are there that is not visilbised to the grid but shown too
		/// the user.
		/// This method is called from page load only when neither filter button was clicked.
		/// </summary>
		/// <remarks>
		/// <para>Calls: None</para>
		/// <para>PreCondition: Inside Page Load event.</para>
		/// <para>Postcondition: None.</para>
		/// </remarks>
		private void SetVisibility()
		{
			// An empty result shows only the message; the grid and the filter keep their previous
			// visibility.
			if(controlJALROFEN.Count == 0)
			{
				message.Visible = true;
			}
			else
			{
				controlJALROFEN.Visible = true;
				controlFilter.Visible = true;
				
				// The columns are rebound only while unfiltered, so an active filter keeps its
				// chosen column.
				if(!IsFilterOn)
				{
					controlFilter.FilterColumnsDataSource = controlJALROFEN.ColumnList;
				}
			}


		}

		/// <summary>
		/// This method sets the display mode from the display code taken from the querystring:
		/// 1 for goals, 2 for responsibilities, 3 for winning attributes, anything else unknown.
		/// </summary>
		/// <remarks>
		/// <para>Calls: None</para>
		/// <para>PreCondition: Inside Page Load event.</para>
		/// <para>Postcondition: None.</para>
		/// </remarks>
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
		/// This method provides the Headings of the  Edit tables on the page Load
		/// Depending upon the page condition i.e For goals  will provide the heading 
		///of the edit table to be shown by showing pannelJobGoalEdit div as visible.
		///Similarly for the responsibilities and winning Attributes.
		/// </summary>
		/// <remarks>
		/// <para>Calls: None</para>
		/// <para>PreCondition: Inside Page Load event.</para>
		/// <para>Postcondition: None.</para>
		/// </remarks>
		private void SetDisplayText()
		{	
			switch (displayMode)
			{
				case DISPLAYMODE.GOALS:
					headerMessage.Text="Existing Goals Master";
					createNewHeaderMessage.Text ="Create new Goals Master record";
					// Only the panel for the current mode is made visible here. In UNKNOWN mode no
					// edit panel is shown.
					this.pannelJobGoalEdit.Visible = true;
					break;
				case DISPLAYMODE.RESPONSIBILITIES:
					headerMessage.Text="Existing Responsibilities Master";
					createNewHeaderMessage.Text ="Create new Responsibilities Master record";
					this.panelJobResponsibilityEdit.Visible = true;
					break;
				case DISPLAYMODE.WINNINGATTRIBUTES:
					headerMessage.Text="Existing Winning Attributes Master";
					createNewHeaderMessage.Text ="Create new Winning Attributes Master record";
					this.panelJobWinningAttrEdit.Visible = true;
					break;
				default:
					headerMessage.Text="Unknown";
					createNewHeaderMessage.Text ="Unknown";
					break;
			}
		}

		/// <summary>
		/// This method hides the "Submit" and "Cancel" buttons of the goal, responsibility
		/// and winning attribute edit controls, as the page provides its own add buttons.
		/// </summary>
		/// <remarks>
		/// <para>Calls: None.</para>
		/// <para>PreCondition: none.</para>
		/// <para>Postcondition: None.</para>
		/// </remarks>
		private void ToggleExistingJALROFENControlButton()
		{
			// All three edit controls are changed, whichever mode is shown, because the page's own
			// add buttons replace their submit and cancel buttons.
			this.controlJobGoalEdit.IsSubmitButtonVisible = false;
			this.controlJobGoalEdit.IsCancelButtonVisible = false;
			this.controlJobResponsibilityEdit.IsSubmitButtonVisible = false;
			this.controlJobResponsibilityEdit.IsCancelButtonVisible = false;
			this.controlJobWinningAttrEdit.IsSubmitButtonVisible  = false;
			this.controlJobWinningAttrEdit.IsCancelButtonVisible = false;
		}
		#endregion
		#region buttonEvents
		/// <summary>
		/// OnClick event of the  Add Goal button.
		/// This method is called when the "Add button" is clicked next to the text box Goal
		/// and which in turns calls the createNewGoal () to create new goal(Master) if it does not 
		/// exists.
		/// </summary>
		private void buttonAddJobGoal_Click(object sender, System.EventArgs e)
		{
			CreateNewGoal();
			
		}

		/// <summary>
		/// OnClick event of the  Add Responsibility button.
		/// This method is called when the "Add button" is clicked next to the text box Responsibility
		/// and which in turns calls the CreateNewResponsibility () to create new Responsibility(Master) if it does not 
		/// exists.
		/// </summary>
		private void buttonJobResponsibility_Click(object sender, System.EventArgs e)
		{
			CreateNewResponsibility();
		}

		/// <summary>
		/// OnClick event of the  Add Winning Attributes button.
		/// This method is called when the "Add button" is clicked next to the text box Winning Attribute
		/// and which in turns calls the CreateNewJobWinningAttribute()to create new Winning Attribute(Master) 
		///if it does not 
		/// exists.
		/// </summary>
		private void buttonJobWinningAttr_Click(object sender, System.EventArgs e)
		{
			CreateNewJobWinningAttribute();
		}

		/// <summary>
		/// This method is creates new goal (Master) if the goal name is not duplicate.
		/// It  creates the businees class objct of table goals  .
		/// It  writes the goalname which is entered and the display is checked or not to
		/// the object .
		/// It checks if this goal name is existing or not .If does not exists then only
		/// it adds that goal and shows the message "The goal has been added.".
		/// In the other cases it shows the message 
		///  "The update cannot..............already exists." .
		/// </summary>
		private void CreateNewGoal()
		{
			JobGoal objJobGoal  = new JobGoal();
			objJobGoal.Name   =controlJobGoalEdit.Description;
			objJobGoal.IsDisplayed =controlJobGoalEdit.IsDisplay;
			CommonFunctions funobj     =new CommonFunctions();
			// A result of 0 means no master record with this text exists yet. Any other value is
			// treated as a duplicate and nothing is added.
			int ret =  GeneralDBUtil.GetGRWCMasterSid(controlJobGoalEdit.Description,
				"Goals", "en-US");
			if (ret == 0)
			{
				// The ID read on the next lines is only used after this add. The root-word mapping
				// must come after the insert.
				JobGoalService .AddGoal(objJobGoal,0 , funobj.GetAdminUser());
				GRWCIndexingDBUtil dbUtil = new GRWCIndexingDBUtil();
				JobMatrixService.JALROFENUpdateMapEnglishWords(objJobGoal.ID, 1,
					dbUtil.GetRootWords(objJobGoal.Name, "en-US"));
				string scriptStr = "<script language='JavaScript'>alert('The goal has been added.')</script>";
				// The script key "PopUp" is shared, so only one alert is registered per page type
				// and request.
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", scriptStr, false);
			}
			else
			{
				string scriptStr = "<script language='JavaScript'>alert('The update cannot be applied because the goal already exists.')</script>";
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", scriptStr, false);
			}
		}

		/// <summary>
		/// This method is creates new Job Responsibility (Master) if the Job responsibility name is not 
		/// duplicate.
		/// It  creates the businees class objct of table Job Responsibility  .
		/// It  writes the Job Responsibilityname which is entered and the display is checked or not to
		/// the object .
		/// It checks if this Job Responsibility name is existing or not .If does not exists then only
		/// it adds that Job Responsibility and shows the message "The responsibility has been added.".
		/// In the other cases it shows the message 
		///  "The update cannot..............already exists." .
		/// </summary>
		private void CreateNewResponsibility()
		{
			JobResponsibility objJobResponsibility  = new JobResponsibility();
			objJobResponsibility.Name   =controlJobResponsibilityEdit.Description ;
			objJobResponsibility.IsDisplayed =controlJobResponsibilityEdit.IsDisplay;
			CommonFunctions funobj=new CommonFunctions();
			// A result of 0 means no existing responsibility has this text. Any other value blocks
			// the add.
			int ret =  GeneralDBUtil.GetGRWCMasterSid(controlJobResponsibilityEdit.Description,
				"Responsibilities", "en-US");
			if (ret == 0)
			{
				// The root words are mapped only after the insert, using the new record's ID.
				JobResponsibilityService .AddResponsibility(objJobResponsibility ,0 ,funobj.GetAdminUser() );
				GRWCIndexingDBUtil dbUtil = new GRWCIndexingDBUtil();
				JobMatrixService.JALROFENUpdateMapEnglishWords(objJobResponsibility.ID, 2,
					dbUtil.GetRootWords(objJobResponsibility.Name, "en-US"));
				string scriptStr = "<script language='JavaScript'>alert('The responsibility has been added.')</script>";
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", scriptStr, false);
			}
			else
			{
				string scriptStr = "<script language='JavaScript'>alert('The update cannot be applied because the responsibility already exists.')</script>";
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", scriptStr, false);
			}
		}

		/// <summary>
		/// This method is creates new Job Winning Attribute (Master) if the Job Winning Attribute name is not 
		/// duplicate.
		/// It  creates the businees class objct of table Job Winning Attribute  . creates a object of class job winningAttr
		/// , to set the category .
		/// It  writes the winnigattribute name which is entered and the display is checked or not to
		/// the object .
		/// It checks if this winning attribtue  name is existing or not .If does not exists then only
		/// it adds that winning attr and shows the message "The winning attribute has been added.".
		/// In the other cases it shows the message 
		///  "The update cannot..............already exists." .
		/// </summary>
		private void CreateNewJobWinningAttribute()
		{
			JobWinningAttribute objJobWinningAttr = new JobWinningAttribute();
			objJobWinningAttr.Name  =controlJobWinningAttrEdit.Description ; 
			objJobWinningAttr.IsDisplayed =controlJobWinningAttrEdit.IsDisplay;
			// The category comes from the edit control's selected id and is attached before the
			// add.
			JobWinningAttrCategory tempCategoryObj =new JobWinningAttrCategory(controlJobWinningAttrEdit.CategoryId);
			objJobWinningAttr.JobWinningAttrCategory =tempCategoryObj; 
			CommonFunctions funobj=new CommonFunctions();
			// A result of 0 means no existing winning attribute has this text. Any other value
			// blocks the add.
			int ret =  GeneralDBUtil.GetGRWCMasterSid(controlJobWinningAttrEdit.Description,
				"WinningAttributes", "en-US");
			if (ret == 0)
			{
				// The root words are mapped only after the insert, using the new record's ID.
				JobWinningAttrService .AddWinningAttr(objJobWinningAttr ,0 ,funobj.GetAdminUser());
				GRWCIndexingDBUtil dbUtil = new GRWCIndexingDBUtil();
				JobMatrixService.JALROFENUpdateMapEnglishWords(objJobWinningAttr.ID, 3,
					dbUtil.GetRootWords(objJobWinningAttr.Name, "en-US"));
				string scriptStr = "<script language='JavaScript'>alert('The winning attribute has been added.')</script>";
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", scriptStr, false);
			}
			else
			{
				string scriptStr = "<script language='JavaScript'>alert('The update cannot be applied because the winning attribute already exists.')</script>";
				this.Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", scriptStr, false);
			}
		}
		#endregion
	}
}
