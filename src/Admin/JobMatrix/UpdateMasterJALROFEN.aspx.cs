using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Admin.Common;

using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using BrilaBex.DBUtils;

namespace Admin.JobMatrix
{
    /// <summary>
    /// Update or delete (Master) JALROFEN relevant records from the table.
    /// </summary>
    public class UpdateMasterJALROFEN : System.Web.UI.Page
	{
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.Panel pannelJobGoalEdit;
        protected System.Web.UI.WebControls.Panel panelJobResponsibilityEdit;
		protected System.Web.UI.WebControls.Button buttonUpdateJobGoal;
        protected System.Web.UI.WebControls.Button buttonUpdateJobResponsibility;
		protected System.Web.UI.WebControls.Button buttonUpdateJobWinningAttr;
		protected System.Web.UI.WebControls.Button buttonDeleteJobGoal;
        protected System.Web.UI.WebControls.Button buttonDeleteJobResponsibility;
		protected System.Web.UI.WebControls.Button buttonDeleteJobWinningAttr;
        protected System.Web.UI.WebControls.Panel panelJobWinningAttrEdit;
		protected Admin.Controls.MatrixDataSetControl controlMatrixDataSet;
		protected Admin.Controls.JobGoalEdit controlJobGoalEdit;
        protected Admin.Controls.JobResponsibilityEdit controlJobResponsibilityEdit;
		protected Admin.Controls.JobWinningAttrsEdit controlJobWinningAttrEdit;
		protected Admin.Controls.FilterControl controlFilter;
        protected System.Web.UI.WebControls.Label updateHeaderMessage;
        //This is the refernece value for the different tab mode used in the page.
        private DISPLAYMODE displayMode = DISPLAYMODE.UNKNOWN;
		
        private int matrixDataSetSid = 0;
		private int displayCode = 0;
        private int GRWID = 0;
        private string JALROFENKind = "";

		private bool IsFilterOn = false;

		#region Web Form Designer generated code

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Everything below depends on the "ID" query value. Without it no confirm handlers are
			// attached, nothing is bound, and the panels keep their markup visibility.
			object JALROFENSidObject = Request.QueryString["ID"];
            if (JALROFENSidObject != null)
			{
				// The button posts back only when the client Confirm function returns true.
				// Returning false cancels the delete.
				buttonDeleteJobGoal.Attributes.Add("onclick"," return Confirm('Goals');"); 
                buttonDeleteJobResponsibility.Attributes.Add("onclick", " return Confirm('Responsibility');");
				buttonDeleteJobWinningAttr.Attributes.Add("onclick"," return Confirm('Winning Attribute');"); 

                // The same ID serves as the master record id and as the data-set key. A
                // non-numeric value makes Convert.ToInt32 throw FormatException.
                GRWID = System.Convert.ToInt32(JALROFENSidObject);
				matrixDataSetSid = System.Convert.ToInt32(JALROFENSidObject);

				// When displayCode is absent, displayMode stays UNKNOWN and displayCode stays 0.
				// The header then reads "Unknown", but PopulateMatrixDataSet falls back to
				// "Winning Attributes".
				object displayCodeValue = Request.QueryString["displayCode"];
				if (displayCodeValue == null)
				{
					displayMode = DISPLAYMODE.UNKNOWN;
				}
				else
				{
					displayCode = System.Convert.ToInt32(displayCodeValue);
					SetDisplayMode(displayCode);
				}

				//
				// Used for GoalTab, GoalDisplay, GoalEdit
				//
				SetDisplayText();

				//
				// Toggle Status for New JALROFEN control, Existing JALROFEN
				//
				ToggleExistingJALROFENControlButton();

                //
				// Bind Existing JALROFEN UserControl data
				//
				if (!IsPostBack)
				{
					// This runs only on the first request, so the edit control gets its id once.
					// On postback the update handlers read what the user submitted.
					PopulateMatrixDataSet();
					BindData();
					
					// SAVE REFERRING URL INTO A SESSION VARIABLE.
					//
					if (Request.UrlReferrer != null)
					{
						// The referrer is stored only on the first request. Redirect therefore
						// returns to the page that opened this editor, not to this page after its
						// own postbacks.
						Session["UpdateMasterJALROFEN"] = Request.UrlReferrer.PathAndQuery;
					}
				}

				// These keys are the posted names of the filter control's buttons. Search is
				// subscribed only when one of them was pressed, and only the filter button sets
				// IsFilterOn.
				if (Request.Form["controlFilter$filterButton"] != null)
				{
					IsFilterOn = true;
					controlFilter.FilterCallBack += new Admin.Controls.FilterDelegate(Search);
				}
				else if (Request.Form["controlFilter$resetButton"] != null)
					controlFilter.FilterCallBack += new Admin.Controls.FilterDelegate(Search);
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
			this.buttonUpdateJobGoal.Click += new System.EventHandler(this.buttonUpdateJobGoal_Click);
			this.buttonDeleteJobGoal.Click += new System.EventHandler(this.buttonDeleteJobGoal_Click);
			this.buttonUpdateJobResponsibility.Click += new System.EventHandler(this.buttonUpdateJobResponsibility_Click);
			this.buttonDeleteJobResponsibility.Click += new System.EventHandler(this.buttonDeleteJobResponsibility_Click);
			this.buttonUpdateJobWinningAttr.Click += new System.EventHandler(this.buttonUpdateJobWinningAttr_Click);
			this.buttonDeleteJobWinningAttr.Click += new System.EventHandler(this.buttonDeleteJobWinningAttr_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
        #endregion

        #region PRIVATE MEMBER FUNCTION, SUCH AS Search(), POPULATEGRWDATASET()
		/// <summary>
		/// Repopulate the matrix data set when the filter is applied or reset.
		/// </summary>
		private void Search()
		{
			PopulateMatrixDataSet();
		}

		/// <summary>
		/// Populate the Datagrid with filtered or unfiltered information.
		/// </summary>
		private void PopulateMatrixDataSet()
		{
			// Build the parameter list and get proper ArrayList
			//
			string JALROFENKind = "";
			// This mirrors SetDisplayMode, except that 0 and unknown codes map to "Winning
			// Attributes" here. The local JALROFENKind hides the field of the same name.
			switch (displayCode)
			{
				case 1:
                    JALROFENKind = "Goals";
					break;
                case 2:
                    JALROFENKind = "Responsibilities";
					break;
				case 3:
                    JALROFENKind = "Winning Attributes";
					break;
				default:
                    JALROFENKind = "Winning Attributes";
					break;
			}

            ArrayList alUser = GetJobMatrixDataSet(GRWID, JALROFENKind);
            controlMatrixDataSet.DataSource = alUser;
		}

		/// <summary>
		/// Get ArrayList based on the input parameter "GRWID" and the type of JALROFEN in this page.
		/// </summary>
        private ArrayList GetJobMatrixDataSet(int GRWID, string JALROFENKind)
		{
            return JobMatrixService.GetMatrixListByGRWID(GRWID, JALROFENKind);
		}

		/// <summary>
		/// Get ArrayList based on the input parameter "JALROFENSid" used for Mapped Job JALROFEN and the type of JALROFEN in this page.
		/// </summary>
        private ArrayList GetJobMatrixDataSetFromJALROFENSid(int JALROFENSid, string JALROFENKind)
		{
            return JobMatrixService.GetJobMatrixDataSetFromJALROFENSid(JALROFENSid, JALROFENKind);
		}


		/// <summary>
		/// Find the proper display mode using the input value, displayCode
		/// </summary>
		/// <param name="displayCode">Display code taken from the query string.</param>
		private void SetDisplayMode(int displayCode)
		{
			// Retrieve a proper display mode using the input value.
			//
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
		/// Set Display Text
		/// </summary>
		private void SetDisplayText()
		{
			// This sets the JALROFENKind field and makes only the matching edit panel visible. The
			// other panels keep their markup default.
			switch(displayMode)
			{
				case DISPLAYMODE.GOALS:
					//
					// Display message in the header area
					//
					updateHeaderMessage.Text = "Update Goals Master record";

					//
					// Display a proper JALROFEN Tab
					//
					pannelJobGoalEdit.Visible = true;

					// Internal variable for showing a proper message in the event 
					// 
					JALROFENKind = "Goals";

					break;
                case DISPLAYMODE.RESPONSIBILITIES:
                    //
                    // Display message in the header area
                    //
                    updateHeaderMessage.Text = "Update Responsibilities Master record";

                    //
                    // Display a proper JALROFEN Tab
                    //
                    panelJobResponsibilityEdit.Visible = true;

                    // Internal variable for showing a proper message in the event 
                    // 
                    JALROFENKind = "Responsibilities";

                    break;
				case DISPLAYMODE.WINNINGATTRIBUTES:
					//
					// Display message in the header area
					//
					updateHeaderMessage.Text = "Update Winning Attributes Master record";

					//
					// Display a proper JALROFEN Tab
					//
					panelJobWinningAttrEdit.Visible = true;

					// Internal variable for showing a proper message in the event 
					// 
					JALROFENKind = "Winning Attributes";
					break;
				default:
					updateHeaderMessage.Text = "Unknown";

					// Internal variable for showing a proper message in the event 
					// 
					JALROFENKind = "Unknown";
					break;
			}
		}

		/// <summary>
		/// Bind JobGoalEdit Control with GoalID.
		/// </summary>
		private void BindData()
		{
			switch(displayMode)
			{
				case DISPLAYMODE.GOALS:
					controlJobGoalEdit.GoalID			= GRWID;
					break;
                case DISPLAYMODE.RESPONSIBILITIES:
                    controlJobResponsibilityEdit.ResponsibilityID = GRWID;
                    break;
				case DISPLAYMODE.WINNINGATTRIBUTES:
					controlJobWinningAttrEdit.JobWinningAttrID	= GRWID;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Toggle submit button for existing JALROFEN Control.
		/// </summary>
		private void ToggleExistingJALROFENControlButton()
		{
			// The page's own update and delete buttons stand in for the controls' submit and
			// cancel buttons, so those are hidden on every request.
			controlJobGoalEdit.IsSubmitButtonVisible					= false;
			controlJobGoalEdit.IsCancelButtonVisible					= false;

            controlJobResponsibilityEdit.IsSubmitButtonVisible = false;
            controlJobResponsibilityEdit.IsCancelButtonVisible = false;

			controlJobWinningAttrEdit.IsSubmitButtonVisible				= false;
			controlJobWinningAttrEdit.IsCancelButtonVisible				= false;
		}
        #endregion

        #region PRIVATE MEMBER FUNCTION, UPDATEGOAL(), UPDATERESPONSIBILITY(), UPDATEJOBWINNINGATTRIBUTE().
        private void UpdateGoal()
		{
			JobGoal goal			= new JobGoal(GRWID);
			goal.Name				= controlJobGoalEdit.Description;
			goal.IsDisplayed		= controlJobGoalEdit.IsDisplay;

            // Check whether the update is the same as a record already exists
            int goalSid = GeneralDBUtil.GetGRWCMasterSid(controlJobGoalEdit.Description, "Goals", "en-US");
            string scriptStr = null; ;
            // If goalSid is not zero and does not equal to the existing GRWID then its a duplicate record
            if ((goalSid != 0) && goalSid != GRWID)
            {
                scriptStr = "<script language='JavaScript'>alert('The update cannot be applied because the goal already exists')</script>";
                Page.ClientScript.RegisterStartupScript(
                GetType(), "PopUp", scriptStr,
                false);
            }
            else
            {
                CommonFunctions commonFunctions = new CommonFunctions();
                JobGoalService.AddGoal(goal, 0, commonFunctions.GetAdminUser());

                // RE-INDEX THIS GOAL IN THE JOB MAP
                // Call the service for Job Goal Master Change to reindex the job goal in the JobMap table
                GRWCIndexingDBUtil gitc = new GRWCIndexingDBUtil();
                // Kind code 1 is goals, 2 responsibilities and 3 winning attributes, matching
                // displayCode. The map is re-indexed only after the save call.
                JobMatrixService.JALROFENUpdateMapEnglishWords(GRWID, 1, gitc.GetRootWords(goal.Name, "en-US"));
                // END OF REINDEXING..


                scriptStr = "<script language='JavaScript'>alert('The update has been applied')</script>";
                Page.ClientScript.RegisterStartupScript(
                    GetType(), "PopUp", scriptStr,
                    false);

                // Only the goal update redirects. The responsibility and attribute updates stay on
                // this page. Nothing happens if no referrer was stored.
                Redirect();
            }
		}

		private void DeleteGoal()
		{
			JobGoal goal			= new JobGoal(GRWID);
			CommonFunctions commonFunctions = new CommonFunctions();
			JobGoalService.DeleteGoal(goal, commonFunctions.GetAdminUser());
		}

		private void UpdateResponsibility(string lingo)
		{
			JobResponsibility responsibility					= new JobResponsibility(GRWID);
			responsibility.Name									= controlJobResponsibilityEdit.Description;
			responsibility.IsDisplayed							= controlJobResponsibilityEdit.IsDisplay;

            // Check whether the update is the same as a record already exists
            int responsibilitySid = GeneralDBUtil.GetGRWCMasterSid(controlJobResponsibilityEdit.Description, "Responsibilities", lingo);
            string scriptStr = null; ;
            // If responsibilitySid is not zero and does not equal to the existing GRWID then its a duplicate record
            if ((responsibilitySid != 0) && responsibilitySid != GRWID)
            {
                scriptStr = "<script language='JavaScript'>alert('The update cannot be applied because the responsibility already exists.')</script>";
                Page.ClientScript.RegisterStartupScript(
                GetType(), "PopUp", scriptStr,
                false);
            }
            else
            {
			    CommonFunctions commonFunctions = new CommonFunctions();
			    JobResponsibilityService.AddResponsibility(responsibility, 0, commonFunctions.GetAdminUser());

                // RE-INDEX THIS RESPONSIBILITY IN THE JOB MAP
                // Call the service for Job Responsibility Master Change to reindex the job responsibility in the JobMap table
                GRWCIndexingDBUtil gitc = new GRWCIndexingDBUtil();
                JobMatrixService.JALROFENUpdateMapEnglishWords(GRWID, 2, gitc.GetRootWords(responsibility.Name, "en-US"));
                // END OF REINDEXING..

                scriptStr = "<script language='JavaScript'>alert('The update has been applied')</script>";
                Page.ClientScript.RegisterStartupScript(
                    GetType(), "PopUp", scriptStr,
                    false);

            }
		}
		private void DeleteResponsibility()
		{
            JobResponsibility responsibility					= new JobResponsibility(GRWID);
			CommonFunctions commonFunctions						= new CommonFunctions();
			JobResponsibilityService.DeleteResponsibility(responsibility, commonFunctions.GetAdminUser());
		}

		private void UpdateJobWinningAttribute(string lingo)
		{
			JobWinningAttribute winningAttribute							= new JobWinningAttribute(GRWID);
			winningAttribute.Name											= controlJobWinningAttrEdit.Description;
			winningAttribute.IsDisplayed									= controlJobWinningAttrEdit.IsDisplay;
			// The category comes from the edit control's CategoryId and replaces the record's
			// category on save.
			Brilabex.Admin.Biz.Entity.JobWinningAttrCategory jobWinningAttrCategory	= new JobWinningAttrCategory(controlJobWinningAttrEdit.CategoryId);
			winningAttribute.JobWinningAttrCategory							= jobWinningAttrCategory;


			// Check whether the update is the same as a record already exists
			int winningAttrSid = GeneralDBUtil.GetGRWCMasterSid(controlJobWinningAttrEdit.Description, "WinningAttributes", lingo);
            string scriptStr = null; ;
			// If winningAttrSid is not zero and does not equal to the existing GRWID then its a duplicate record
			if ((winningAttrSid != 0) && winningAttrSid != GRWID)
			{
                scriptStr = "<script language='JavaScript'>alert('The update cannot be applied because the winning attribute already exists.')</script>";
				Page.ClientScript.RegisterStartupScript(
				GetType(), "PopUp", scriptStr,
				false);
			}
			else
			{
				CommonFunctions commonFunctions									= new CommonFunctions();
				JobWinningAttrService.AddWinningAttr(winningAttribute, 0, commonFunctions.GetAdminUser());

				// RE-INDEX THIS WINNINGATTRIBUTE IN THE JOB MAP
				// Call the service for Job WinningAttribute Master Change to reindex the winning attribute in the JobMap table
				GRWCIndexingDBUtil gitc = new GRWCIndexingDBUtil();
				JobMatrixService.JALROFENUpdateMapEnglishWords(GRWID, 3, gitc.GetRootWords(winningAttribute.Name, "en-US"));
                // END OF REINDEXING..


                scriptStr = "<script language='JavaScript'>alert('The update has been applied')</script>";
                Page.ClientScript.RegisterStartupScript(
                    GetType(), "PopUp", scriptStr,
                    false);

			}

		}
        
		private void DeleteJobWinningAttribute()
		{
			JobWinningAttribute winningAttribute			= new JobWinningAttribute(GRWID);
			CommonFunctions commonFunctions					= new CommonFunctions();
			JobWinningAttrService.DeleteWinningAttr(winningAttribute, commonFunctions.GetAdminUser());
		}

		private void buttonUpdateJobGoal_Click(object sender, System.EventArgs e)
		{
			UpdateGoal();
		}

        private void buttonUpdateJobResponsibility_Click(object sender, System.EventArgs e)
		{
			UpdateResponsibility( "en-US" );
		}

		private void buttonUpdateJobWinningAttr_Click(object sender, System.EventArgs e)
		{
			UpdateJobWinningAttribute( "en-US" );
		}

		private void buttonDeleteJobGoal_Click(object sender, System.EventArgs e)
		{
			// The delete runs first. If no return path was stored, the page simply re-renders.
			DeleteGoal();
			// Reload and going back
			//
			Redirect();
		}

        private void buttonDeleteJobResponsibility_Click(object sender, System.EventArgs e)
		{
			DeleteResponsibility();
			// Reload and going back
			//
			Redirect();
		}

		private void buttonDeleteJobWinningAttr_Click(object sender, System.EventArgs e)
		{            
			DeleteJobWinningAttribute();
			// Reload and going back
			//
			Redirect();
		}

		/// <summary>
		/// Redirecting from this Master JALROFEN page to original page saved in a session variable
		/// </summary>
		private void Redirect()
		{
			// A missing or empty stored path leaves the user on this page.
			object originalPathValue = Session["UpdateMasterJALROFEN"];
			if (originalPathValue == null)
				return;
			
			string originalPath = originalPathValue.ToString();
			if (originalPath.Length == 0)
				return;
			// The key is removed before redirecting, so each stored path is used once.
			Session.Remove("UpdateMasterJALROFEN");

			// Response.Redirect ends the current request, so no code placed after this call runs.
			Response.Redirect(originalPath);
		}
		#endregion

	}
}
