namespace Admin.JobMatrix
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using Admin.Common;
	using BrilaBex.DBUtils;

	using BrilaBex.CommonClasses;
	
	/// <summary>
	/// Summary description for UpdateMasterJALROFEN.
	/// </summary>
	public class UpdateMasterJALROFEN2 : System.Web.UI.Page
	{
		#region Controls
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
		protected Admin.Controls.JobGoalEdit controlJobGoalEdit;
		protected Admin.Controls.JobResponsibilityEdit controlJobResponsibilityEdit;
		protected Admin.Controls.JobWinningAttrsEdit controlJobWinningAttrEdit;
		protected Admin.Controls.FilterControl controlFilter;
		protected System.Web.UI.WebControls.Label updateHeaderMessage;


		#endregion

		#region Vars 
		/// <summary>
		/// These fields reset on every request. Page_Load rebuilds them from the query string each
		/// time, postbacks included, so the button handlers see them.
		/// </summary>
		DISPLAYMODE displayMode = DISPLAYMODE.UNKNOWN;
		int matrixDataSetSid = 0;
		int displayCode = 0;
		int GRWID=0;
		string JALROFENKind="";

		bool IsFilterOn = false;
		
		#endregion

		#region Page Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Without ID nothing is set up, and GRWID stays 0 for any button handler.
			object obj = Request.QueryString["ID"];
			if(obj !=null)
			{
				// Do not remove confirm
				this.buttonDeleteJobGoal.Attributes.Add("onclick", " return Confirm('" + "Goals" + "');");
				this.buttonDeleteJobResponsibility.Attributes.Add("onclick", " return Confirm('" + "Responsibility" + "');");
				this.buttonDeleteJobWinningAttr.Attributes.Add("onclick", " return Confirm('" + "Winning Attribute" + "');");

				// The same ID fills both GRWID and matrixDataSetSid.
				GRWID = Convert.ToInt32(obj);		// Goal, Resp, WinningAttr ID	
				matrixDataSetSid = Convert.ToInt32(obj);

				// DisplayMode 1,2 or 3 OR none
				obj = Request.QueryString["displayCode"]; 
				if (obj == null)
				{
					displayMode = DISPLAYMODE.UNKNOWN;
				}
				else
				{
					displayCode = Convert.ToInt32(obj);
					// 1 is goals, 2 is responsibilities and 3 is winning attributes. Anything else
					// is unknown and shows no edit panel.
					SetDisplayMode(displayCode);
				}

				SetDisplayText();

				ToggleExistingJALROFENControlButton();

				if(!IsPostBack)
				{
					// Binding happens only on first load, so the edit controls keep the admin's
					// changes across the update postback.
					BindData();
				}

			}
		}
		#endregion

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
			this.buttonUpdateJobGoal.Click += new System.EventHandler(this.buttonUpdateJobGoal_Click);
			this.buttonDeleteJobGoal.Click += new System.EventHandler(this.buttonDeleteJobGoal_Click);

			this.buttonUpdateJobResponsibility.Click += new System.EventHandler(this.buttonUpdateJobResponsibility_Click);
			this.buttonDeleteJobResponsibility.Click += new System.EventHandler(this.buttonDeleteJobResponsibility_Click);

			this.buttonUpdateJobWinningAttr.Click += new System.EventHandler(this.buttonUpdateJobWinningAttr_Click);
			this.buttonDeleteJobWinningAttr.Click += new System.EventHandler(this.buttonDeleteJobWinningAttr_Click);

			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion



		#region Methods
		/// <summary>
		/// Method GetJobMatrixDataSetFromJALROFENSid
		/// </summary>
		/// <param name="JALROFENSid"></param>
		/// <param name="JALROFENKind"></param>
		/// <returns></returns>
		private ArrayList GetJobMatrixDataSetFromJALROFENSid(int JALROFENSid, string JALROFENKind)
		{
			return JobMatrixService.GetJobMatrixDataSetFromJALROFENSid(JALROFENSid, JALROFENKind);
		}

		// local method to convert a display code number to the DISPLAYMODE constant
		// any unknown value in displayCode will be interpreted as a DISPLAYMODE.UNKNOWN
		private void SetDisplayMode(int displayCode)
		{
			// These codes match the type numbers passed to JALROFENUpdateMapEnglishWords.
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
		/// Method SetDisplayText
		/// </summary>
		private void SetDisplayText()
		{
			switch (this.displayMode)
			{
				case DISPLAYMODE.GOALS:
					
					this.updateHeaderMessage.Text = "Update Goals Master record";
					this.pannelJobGoalEdit.Visible = true;
					this.JALROFENKind="Goals";
					break;
				case DISPLAYMODE.RESPONSIBILITIES:
					this.updateHeaderMessage.Text = "Update Responsibilities Master record";
					this.panelJobResponsibilityEdit.Visible = true;
					this.JALROFENKind="Responsibilities";
					break;
				case DISPLAYMODE.WINNINGATTRIBUTES:
					this.updateHeaderMessage.Text = "Update Winning Attributes Master record";
					this.panelJobWinningAttrEdit.Visible = true;
					this.JALROFENKind = "Winning Attributes";
					break;
				default:
					this.updateHeaderMessage.Text = "Unknown";
					this.JALROFENKind = "Unknown";
					break; 
			}	
		}

		/// <summary>
		/// Method BindData
		/// </summary>
		private void BindData()
		{
			switch (this.displayMode)
			{
				case DISPLAYMODE.GOALS:
					this.controlJobGoalEdit.GoalID=this.GRWID;
					break;
				case DISPLAYMODE.RESPONSIBILITIES:
					this.controlJobResponsibilityEdit.ResponsibilityID=this.GRWID;
					break;
				case DISPLAYMODE.WINNINGATTRIBUTES:
					this.controlJobWinningAttrEdit.JobWinningAttrID=this.GRWID;
					break;
			}
		}

		
		/// <summary>
		/// Method ToggleExistingJALROFENControlButton
		/// Note: on update/delete the local controls are using instead 
		/// of the controls which are part of the StepWisard
		/// </summary>
		private void ToggleExistingJALROFENControlButton()
		{
			// these buttons to the global step wizard controls are
			// invisble as the child controls will auto perform the
			// same tasks.. therefore no need to confuse such a simple page
			controlJobGoalEdit.IsSubmitButtonVisible=false;
			controlJobGoalEdit.IsCancelButtonVisible=false;

			controlJobResponsibilityEdit.IsSubmitButtonVisible=false;
			controlJobResponsibilityEdit.IsCancelButtonVisible=false;

			controlJobWinningAttrEdit.IsSubmitButtonVisible=false;
			controlJobWinningAttrEdit.IsCancelButtonVisible=false;			
		}

		// special function designated to save and verify
		// admin's changes to master JALROFEN.
		private void UpdateGoal(String lingo)
		{
			// Read Admin Updates
			JobGoal goal = new JobGoal(GRWID);
			((BaseBizClass)goal).Name = this.controlJobGoalEdit.Description;			//description
			goal.IsDisplayed = this.controlJobGoalEdit.IsDisplay;	//isDisplay
			
			// This checks whether a master with the same description already exists in the current
			// lingo, where 0 means none. A match equal to GRWID is this record, so keeping the
			// name and changing only the display flag is allowed.
			int iGRWCMasterSid = GeneralDBUtil.GetGRWCMasterSid(controlJobGoalEdit.Description,"Goals",lingo);
			string clientScript=null;

			if(iGRWCMasterSid != 0 && iGRWCMasterSid != this.GRWID   )
			{
								
				clientScript="<script language='JavaScript'>" +
					"alert('The update cannot be applied because the goal already exists')" +
					"</script>";

				// All alerts share the "PopUp" key, so only one startup script registers per
				// request.
				Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", clientScript);
			}
			else
			{
				// Apply updated to GRWC Master and retrieve Master Sid
				CommonFunctions common = new CommonFunctions();
				JobGoalService.AddGoal(goal, 0, common.GetAdminUser());
				

				// Now that we have the new Sid remap the english words to JALROFEN Sid.
				GRWCIndexingDBUtil indexingDB = new GRWCIndexingDBUtil();
				
				// Add mapped keywords.. will not be included in mapping..only the updated data
				JobMatrixService.JALROFENUpdateMapEnglishWords(this.GRWID,1,indexingDB.GetRootWords(((BaseBizClass)goal).Name,"en-US"));
				
				clientScript="<script language='JavaScript'>" +
					"alert('The update has been applied')" +
					"</script>";

				Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", clientScript);

				// return the user back to the request page
				Redirect();
			}
		}

		// special function designated to delete master JALROFEN
		private void DeleteGoal()
		{
			// Read Update
			JobGoal goal = new JobGoal(GRWID);

			// Delete JALROFEN.. Already verified no children..see btn_Delete event
			CommonFunctions common = new CommonFunctions();
			JobGoalService.DeleteGoal(goal,common.GetAdminUser());
		}

		// special function designated to save and verify
		// admin's changes to master JALROFEN.
		private void UpdateResponsibility(String lingo)
		{
			// Read Admin Updates
			JobResponsibility resp = new JobResponsibility(GRWID);
			((BaseBizClass)resp).Name = controlJobResponsibilityEdit.Description;
			resp.IsDisplayed = controlJobResponsibilityEdit.IsDisplay;
			
			int iGRWCMasterSid = GeneralDBUtil.GetGRWCMasterSid(this.controlJobResponsibilityEdit.Description, "Responsibilities", lingo);
			string clientScript=null;
					
			// what to do with the update if the responsibility already exist
			if(iGRWCMasterSid != 0 && iGRWCMasterSid != this.GRWID )
			{
				clientScript=	"<script language='JavaScript'>" +
					"alert('The update cannot be applied because the responsibility already exists.')" +
					"</script>";

				Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", clientScript);
			}
			else
			{
				// Apply updated to GRWC Master and retrieve Master Sid
				CommonFunctions common = new CommonFunctions();
				JobResponsibilityService.AddResponsibility(resp, 0, common.GetAdminUser());


				// Now that we have the new Sid remap the english words to JALROFEN Sid.
				GRWCIndexingDBUtil indexingDB = new GRWCIndexingDBUtil();

				// Add mapped keywords.. will not be included in mapping..only the updated data
				JobMatrixService.JALROFENUpdateMapEnglishWords(this.GRWID,2,indexingDB.GetRootWords(((BaseBizClass)resp).Name, "en-US"));

				clientScript="<script language='JavaScript'>" +
					"alert('The update has been applied')" +
					"</script>";

				Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", clientScript);
			}
		}

		// special function designated to delete master JALROFEN
		private void DeleteResponsibility()
		{
			// Read Update
			JobResponsibility resp = new JobResponsibility(GRWID);

			// Apply updated to GRWC Master and retrieve Master Sid
			CommonFunctions common = new CommonFunctions();
			JobResponsibilityService.DeleteResponsibility(resp,common.GetAdminUser());
		}
		
		// special function designated to save and verify
		// admin's changes to master JALROFEN.
		private void UpdateJobWinningAttribute(String lingo)
		{
			// Read Admin Updates
			JobWinningAttribute outCome = new JobWinningAttribute(GRWID);
			((BaseBizClass)outCome).Name = this.controlJobWinningAttrEdit.Description;
			outCome.IsDisplayed = this.controlJobWinningAttrEdit.IsDisplay;

			// The category comes from the edit control, so the update always rewrites it.
			JobWinningAttrCategory cat = new JobWinningAttrCategory(this.controlJobWinningAttrEdit.CategoryId);
			outCome.JobWinningAttrCategory = cat;

			// The kind text here is "WinningAttributes" with no space, unlike JALROFENKind.
			int iGRWCMasterSid = GeneralDBUtil.GetGRWCMasterSid(this.controlJobWinningAttrEdit.Description, "WinningAttributes", lingo);
			string clientScript=null;

			if(iGRWCMasterSid != 0 && iGRWCMasterSid != this.GRWID )
			{
				clientScript=	"<script language='JavaScript'>" +
					"alert('The update cannot be applied because the winning attribute already exists.')" +
					"</script>";

				Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", clientScript);
			}
			else
			{

				// Apply updated to GRWC Master and retrieve Master Sid
				CommonFunctions common = new CommonFunctions();
				JobWinningAttrService.AddWinningAttr(outCome, 0, common.GetAdminUser());


				// Now that we have the new Sid remap the english words to JALROFEN Sid.
				GRWCIndexingDBUtil indexingDB = new GRWCIndexingDBUtil();

				// Add mapped keywords.. will not be included in mapping..only the updated data
				JobMatrixService.JALROFENUpdateMapEnglishWords(this.GRWID,3,indexingDB.GetRootWords(((BaseBizClass)outCome).Name, "en-US"));


				clientScript="<script language='JavaScript'>" +
					"alert('The update has been applied')" +
					"</script>";

				Page.ClientScript.RegisterStartupScript(this.GetType(), "PopUp", clientScript);
			}
		}

		// special function designated to delete master JALROFEN
		private void DeleteJobWinningAttribute()
		{
			// Read Update
			JobWinningAttribute outCome = new JobWinningAttribute(GRWID);

			// Apply updated to GRWC Master and retrieve Master Sid
			CommonFunctions common = new CommonFunctions();
			JobWinningAttrService.DeleteWinningAttr(outCome,common.GetAdminUser());
		}
		#endregion

		#region Buttons Events
		private void buttonUpdateJobGoal_Click(object sender, System.EventArgs e)
		{
			// The lingo comes from the global resource Resources.Lingo. If it is missing, ToString
			// on null throws.
			UpdateGoal(GetGlobalResourceObject("Resources","Lingo").ToString());
		}

		private void buttonUpdateJobResponsibility_Click(object sender, System.EventArgs e)
		{
			UpdateResponsibility(GetGlobalResourceObject("Resources","Lingo").ToString());
		}

		private void buttonUpdateJobWinningAttr_Click(object sender, System.EventArgs e)
		{	
			UpdateJobWinningAttribute(GetGlobalResourceObject("Resources","Lingo").ToString());
		}

		private void buttonDeleteJobGoal_Click(object sender, System.EventArgs e)
		{
			DeleteGoal();

			Redirect();
		}

		private void buttonDeleteJobResponsibility_Click(object sender, System.EventArgs e)
		{
			DeleteResponsibility();

			// return the user back to the request page
			Redirect();

		}

		private void buttonDeleteJobWinningAttr_Click(object sender, System.EventArgs e)
		{
			DeleteJobWinningAttribute();

			// return the user back to the request page
			Redirect();
		}
		#endregion


		/// <summary>
		/// Method Redirect
		/// </summary>
		private void Redirect()
		{
			// look for the return string
			object obj = Session["UpdateMasterJALROFEN"];
			// Without a stored return path the admin stays on this page after the action.
			if(obj == null)
			{
				return;
			}

			string returnPath = obj.ToString();
			if(returnPath.Length == 0)
			{
				
				return;
			}

			// clean up the return path and return
			Session.Remove("UpdateMasterJALROFEN");
			Response.Redirect(returnPath);
		}
	}
}
