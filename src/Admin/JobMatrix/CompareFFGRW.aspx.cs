using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SciRec.CommonClasses;
using SciRec.DBUtils;

using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using SciRec.Interfaces;
using Admin.Common;

namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for CompareFFGRW.
	/// </summary>
	public class CompareFFGRW : System.Web.UI.Page,ISelectedMatrixChanged
	{
    private const int ENTITY_ID = 6;

		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Admin.Controls.Header Header1;
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.CustomValidator validateSubCategory;
		protected System.Web.UI.WebControls.DataGrid jalrofenTempDataGrid;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnDelete;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.PlaceHolder plhMatrixSid;
		protected System.Web.UI.WebControls.Label lblMatrixSid;
		protected Admin.Controls.JobMatrixControl controlJobMatrix;
		protected System.Web.UI.WebControls.Button btnSet;
		protected Admin.Controls.Footer Footer1;

		private bool refreshedState;
		private bool isRefreshed;
		private Hashtable htEntry = null;
		private int index = 0;
		private Uri backURL = null;

    #region Implementation of ISelectedMatrixChanged
		public bool IsSelectedMatrixChanged
		{
			set	{}
		}
    #endregion

    /// <summary>
    /// Runs on every request, including postbacks, so the grid is rebound from the session state
    /// each time rather than from view state.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
		{
//			For disabling validation while back button is pressed
		this.Page.ClientScript.RegisterHiddenField(postEventSourceID,"btnBack");
 
		// Without Sids or Type the grid and the Save button stay hidden, and none of the session
		// state below is read.
		object sids = this.Request.QueryString["Sids"];
		if (sids == null)
		{
			jalrofenTempDataGrid.Visible = false;
			btnSave.Visible = false;
		}
		else
		{
			object objType = this.Request.QueryString["Type"]; 
			// The currently temp.JALROFEN column is 'Char', but we need it to be 'Characters'
			if (objType == null)
			{
				jalrofenTempDataGrid.Visible = false;
				btnSave.Visible = false;
			}
			else
			{
				// The short query-string codes are mapped to the type names used by the data
				// layer; any other value passes through unchanged.
				if (objType.ToString() == "Goal")
					objType = "Goals";
				else if (objType.ToString() == "Resp")
					objType = "Responsibilities";
				else if (objType.ToString() == "Watr")
					objType = "Winning Attributes";
				else if (objType.ToString() == "Char")
				{
					objType = "Characters";
					plhMatrixSid.Visible = false;//Disable the matrix Id for Characters
					// Column 2 holds the subcategory drop-down; Save treats its visibility as the
					// test for a Characters entry.
					jalrofenTempDataGrid.Columns[2].Visible = true;//Enable the subcategory for Characters
				}

				 // Set new session variable Type = "Winning Attributes", "Goal" of "Charater" depend on which grid user clicked
				 Session["Type"] = objType;
				
				// The entry list, the index and the back URL are loaded only on the first request,
				// so later postbacks keep their place in the list.
				if(!IsPostBack)
				{
					//getting uri for transfer string otherwise need to use query string for transferring of data which may loose chid data
					backURL = this.Page.Request.UrlReferrer;

					// 1st time free form entry data which is come from previous page, use directly to process
					htEntry = TempGRWDBUtil.GetFFGRWEntryList(sids.ToString(), objType.ToString());

					// When no entries come back, the stored entry list is cleared, the index is reset,
					// and the grid and Save button are hidden.
					if (htEntry != null && htEntry.Count > 0)
					{
						Session["freeFormJALROFEN"] = htEntry;
						// Entries are addressed by keys starting at 1, so the index is 1-based,
						// not 0-based.
						Session["ffEntryIndex"] = 1;				//set time for entry to 1
						Session["ffBackURL"] = backURL;		//set back url
					}
					else
					{
						Session.Remove("freeFormJALROFEN");
						Session["ffEntryIndex"] = 1;
						Session["ffBackURL"] = backURL;
						jalrofenTempDataGrid.Visible = false;
						btnSave.Visible = false;
					}
				}
				// This expects ffEntryIndex to be in the session; if it is missing, ToString
				// throws.
				index = Convert.ToInt32(Session["ffEntryIndex"].ToString());
				this.BindGrid(index);
				jalrofenTempDataGrid.Columns[6].Visible = false;	//Edit comming soon, temp set to false
				//Setting default Matrix, because there is no Matrix id information from the free entry forms(1-JALROFEN)
				if(!IsPostBack && Session["freeFormJALROFEN"] != null)
				{
					this.setDefaultMatrix();
				}
			}
		}
	}

		/// <summary>
		/// This method gets the suggested matrix sid
		/// </summary>
		/// <param name="sid">entity id of goals/responsibilities/winning attributes</param>
		/// <param name="type">type(t,r,w)</param>
		/// <param name="Msid">out parameter: mgmtfuncsid</param>
		/// <param name="Lsid">out parameter: levelsid</param>
		/// <param name="Bsid">out parameter: businessfuncsid</param>
		/// <param name="Isid">out parameter: industrysid</param>
		private void getDefaultMatrixSid(int sid,string type,out int Msid,out int Lsid,out int Bsid,out int Isid)
		{
			int jobMatrixSid;
			jobMatrixSid = TempGRWDBUtil.getDefaultMatrixSid(sid,type);
			
			// A negative sid means no default matrix was found, so the label shows "Select" and
			// all four outputs are -1.
			if(jobMatrixSid < 0)
			{
				lblMatrixSid.Text = "Select";
				Msid = -1;
				Lsid = -1;
				Bsid = -1;
				Isid = -1;
			}
			else
			{
				lblMatrixSid.Text = jobMatrixSid.ToString();
				// The four out values are filled from the stored matrix details for the current
				// admin user.
				Priremex.SciRec.DataAccess.AdminDAL.JobMatrixDAL.GetMatrixDetails(jobMatrixSid,new CommonFunctions().GetAdminUser().Sid,out Msid,out Lsid,out Bsid,out Isid);
			}
		}
		/// <summary>
		/// This method takes the current entry index from the session and updates the label matrixSid according to the value obtained from getDefaultMatrixSid
		/// </summary>
		private void setDefaultMatrix()
		{
			object type = Session["Type"];
			Hashtable htEnt = (Hashtable) Session["freeFormJALROFEN"];
			int indx = (int) Session["ffEntryIndex"];
			int Msid,Lsid,Bsid,Isid;
			TempJALROFEN tg = (TempJALROFEN)htEnt[indx];
			// Only the first letter of the session type is passed, for example "Goals" becomes
			// "G".
			getDefaultMatrixSid(tg.Sid,type.ToString().Substring(0,1),out Msid,out Lsid,out Bsid,out Isid);
			// Management function and level must be positive, while business function and industry
			// may be 0; otherwise the four lists are reset to 0.
			if(Msid > 0 && Lsid > 0 && Bsid >= 0 && Isid >= 0)
			{
				controlJobMatrix.ManagementFunctionListSelectedValue = Msid;
				controlJobMatrix.LevelofPositionListSelectedValue = Lsid;
				controlJobMatrix.BusinessFunctionListSelectedValue = Bsid;
				controlJobMatrix.IndustryListSelectedValue = Isid;
			}
			else
			{
				controlJobMatrix.ManagementFunctionListSelectedValue = 0;
				controlJobMatrix.LevelofPositionListSelectedValue = 0;
				controlJobMatrix.BusinessFunctionListSelectedValue = 0;
				controlJobMatrix.IndustryListSelectedValue = 0;
			}
		}

		private void BindGrid(int index)
		{
			jalrofenTempDataGrid.DataSource = this.GetComparedData(index);
			jalrofenTempDataGrid.DataBind();
		}

		#region ffEntry Page Code
		private ArrayList GetComparedData(int index)
		{
			// getting freeform entry hashtable from session
			htEntry = (Hashtable)Session["freeFormJALROFEN"];

			if (htEntry != null && htEntry.Count > 0)
			{
				// The key is an int index into the hashtable; a missing key returns null, and
				// reading tgrw.Sid then throws.
				TempJALROFEN tgrw = (TempJALROFEN)htEntry[index];
				return TempGRWDBUtil.GetFFComparedDataList(tgrw.Sid,tgrw.Kind);
			}
			else
				return null;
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.jalrofenTempDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.jalrofenTempDataGrid_ItemDataBound);
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// ItemDataBound event handler
		/// 
		/// If item is not a FormFill Entry, then disable the radio button - inovker can't select the item to compare
		/// And if item is 1st item, then change back color
		/// Finally attach the client-side click handler to the radio button in the item
		/// </summary>
		private void jalrofenTempDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			try
			{
				switch(e.Item.ItemType)
				{
					// If current item is header or footer, then don't display and process
					case ListItemType.Header : 
					case ListItemType.Footer : 
					case ListItemType.Separator : 
						return;
				}

				// Finding 'status' label control
				Label lbl = (Label)e.Item.FindControl("status");
                
				// if current entry is not form fill(FFormXXX), then disable radio button
				RadioButton rb;
				// Only rows whose status starts with "FForm" can be picked; master rows keep their
				// radio button disabled.
				if (!lbl.Text.StartsWith("FForm"))
				{
					rb = (RadioButton)e.Item.FindControl("rbSelect");
					rb.Enabled = false;
				}

				// attach the client-side click handler to the radio button
				RadioButton radioButtonSelect = (RadioButton)e.Item.FindControl("rbSelect");
				if (radioButtonSelect != null)
				{
					string javascript = "javascript:MakeRbChecked('" + radioButtonSelect.ClientID + "');";
					radioButtonSelect.Attributes.Add("OnClick", javascript);
				}

				// Make first item color
				if (e.Item.ItemIndex == 0)
					e.Item.BackColor = Color.LightGoldenrodYellow;

				DropDownList ddl = (DropDownList)e.Item.FindControl("subCategorySid");
				// The blank item has value 0 and means "not chosen"; Save rejects that value when
				// the subcategory column is shown.
				ddl.Items.Add(new ListItem("","0"));
				ddl.Items.Add(new ListItem("Value","1"));
				ddl.Items.Add(new ListItem("Style","2"));
				ddl.Items.Add(new ListItem("Completion","3"));
				// The value is taken from the row's hidden subCategory label; a row that already
				// has a subcategory gets a locked list.
				ddl.SelectedValue = ((Label)e.Item.FindControl("subCategory")).Text;
				if(ddl.SelectedValue == "0")
				{
					ddl.Enabled = true;
				}
				else
				{
				    ddl.Enabled = false;
				}

			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}

		/// <summary>
		/// 'Save' button's event handler
		/// 
		/// Try to find out selected item in the hashtable by index, which is moved from to previous page
		/// If item is exists, then get sid, kind
		/// With sid and kind which is need to search data in the database, find it and convert FFEntry to Master
		/// </summary>
		#region Save Button
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			int sid=0;
			Label lblStatus = null;
			Label lblMapped = null;
			Label lblDescription = null;
			DropDownList ddlSubCategory = null;
			
			//Get the selected sid
			for(int index=0; index<jalrofenTempDataGrid.Items.Count; index++)
			{
				DataGridItem di = jalrofenTempDataGrid.Items[index];
				Label lblSid = (Label)di.FindControl("sid");
				RadioButton rbSelect = (RadioButton)di.FindControl("rbSelect");
				if (rbSelect != null && rbSelect.Checked && lblSid != null)
				{
					sid = Convert.ToInt32(lblSid.Text);
					lblStatus = (Label)di.FindControl("status");
					lblMapped = (Label)di.FindControl("mapped");
					lblDescription = (Label)di.FindControl("description");
					ddlSubCategory = (DropDownList) di.FindControl("subCategorySid");
                    
					if (this.jalrofenTempDataGrid.Columns[2].Visible)
					{
						if (ddlSubCategory.SelectedValue== "0" )
						{
							validateSubCategory.IsValid = false;
							validateSubCategory.ErrorMessage = "Please select subcategory";
							return;
						}
					}
					else
					{

						int MatrixId = -1;
						// If the label text is "Select" or an error message, TryParse fails and
						// sets MatrixId to 0, so this check also catches a matrix that was never
						// set.
						bool valueAvail = int.TryParse(lblMatrixSid.Text, out MatrixId);

						if (MatrixId == 0)
						{
							validateSubCategory.IsValid = false;
							validateSubCategory.ErrorMessage = "Please set matrix ID before the mapping";
							return;
						}
					}

					break;
				}
			}
            

			int intMatrixId = -1; 

			bool read = int.TryParse(lblMatrixSid.Text, out intMatrixId);

			CommonFunctions common = new CommonFunctions();
			CompanyUsers companyUser = common.GetAdminUser();

			// Goal, Responsibility and Winning Attribute rows need a positive matrix id; Character
			// rows below need only the sid.
			if(sid > 0 && intMatrixId>0)
			{
				// If 'FFormGoal, Resp, Watr' then convert to master and insert into join table

				// Convert to matster
				if (lblStatus != null)
				{
					if (lblStatus.Text == "FForm Goal")
					{
						sid = TempGRWDBUtil.ConvertFFToMaster(sid, companyUser.Sid,"Goals",lblDescription.Text);
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("",intMatrixId,sid,"Goals",companyUser.Sid,0,true);
					}
					else if (lblStatus.Text == "FForm Resp")
					{
						sid = TempGRWDBUtil.ConvertFFToMaster(sid, companyUser.Sid,"Responsibilities",lblDescription.Text);
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("",intMatrixId,sid,"Responsibilities",companyUser.Sid,0,true);
					}
					else if (lblStatus.Text == "FForm Watr")
					{
						sid = TempGRWDBUtil.ConvertFFToMaster(sid, companyUser.Sid,"Winning Attributes",lblDescription.Text);
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("",intMatrixId,sid,"Winning Attributes",companyUser.Sid,0,true);
					}
				}

				// if it's a master entry that is not mapped yet, then no convertion. Just insert into join table
				if (lblStatus != null && lblMapped!=null && lblMapped.Text == "no")
				{	
					if (lblStatus.Text == "Master Goal")
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("",intMatrixId,sid,"Goals",companyUser.Sid,0,true);
					else if (lblStatus.Text == "Master Resp")
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("",intMatrixId,sid,"Responsibilities",companyUser.Sid,0,true);
					else if (lblStatus.Text == "Master Watr")
						JobMatrixService.InsertJobMatrixDataSetJALROFEN("",intMatrixId,sid,"Winning Attributes",companyUser.Sid,0,true);
				}
			}
			if(sid > 0 && lblStatus!=null)
			{
				// If 'FFormChar' then convert to master and insert into Characters
				if (lblStatus.Text == "FForm Char")
				{
					// The subcategory comes from the drop-down, which Save has already checked is
					// not 0.
					TempGRWDBUtil.ConvertFFcharacterToMaster(sid, companyUser.Sid, int.Parse(ddlSubCategory.SelectedValue), lblDescription.Text); 
				}
			}

			// The page moves on even when no row was selected and nothing was saved.
			this.MoveToNext();
		}
		#endregion

		#region Back Button

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			#region reload page check
			// If the request repeats an earlier one, such as a browser refresh, it is ignored so
			// the index does not step back twice.
			if (!isRefreshed)
			{
				index = Convert.ToInt32(Session["ffEntryIndex"].ToString());
				Uri uriBackURL;
				if (index > 1)
				{
					// The session index and the local index are both lowered in a single
					// statement.
					Session["ffEntryIndex"] = index = index - 1;
					
					// 1st time display grid item
					BindGrid(index);
					this.setDefaultMatrix();
				}
				else
				{
					uriBackURL = (Uri)Session["ffBackURL"];
					// Passing false for endResponse means the rest of the page lifecycle still
					// runs after the redirect.
					this.Page.Response.Redirect(uriBackURL.AbsoluteUri,false);
				}
			}
			#endregion
		}
		#endregion

		private int getID(object val)
		{
			if (val == null)
				return 0;
			string strVal = val.ToString();
			if (strVal =="")
				return 0;
			else
				return int.Parse(strVal);
		}		

		#region page reload
		/// <summary>
		/// Page_Refresh: Determine whether page is reloaded or not
		/// </summary>

		protected override void LoadViewState(object savedState)
		{
			// View state is stored as a pair: base state and a flag that flips on every save.
			object[] data = (object[])savedState;
			base.LoadViewState (data[0]);
			refreshedState		  =		bool.Parse(data[1].ToString());

			// If the posted flag matches the last value saved in the session, the browser resent
			// an old page, which means a refresh. A session missing FFISREFRESHED makes this
			// throw.
			if(refreshedState == bool.Parse(Session["FFISREFRESHED"].ToString()))
				isRefreshed = true;
			else 
				isRefreshed = false;

		}
		// Save View State
		protected override object SaveViewState()
		{
			// The current flag goes into the session, and its inverse goes to the page, so only
			// the newest rendered page has a value that differs from the session.
			Session["FFISREFRESHED"] = refreshedState;
			object[] data = new object[2];
			data[0] = base.SaveViewState();
			data[1] = !refreshedState;

			return data;
		}
		#endregion

		/// <summary>
		/// 'Delete' button's event handler
		/// 
		/// Try to find out selected item in the hashtable by index, which is moved from to previous page
		/// If item is exists, then get sid, kind
		/// With sid and kind which is need to search data in the database, delete it
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			int sid=0;
			Label lblStatus = null;
			
			//Get the selected sid
			for(int index=0; index<jalrofenTempDataGrid.Items.Count; index++)
			{
				DataGridItem di = jalrofenTempDataGrid.Items[index];
				Label lblSid = (Label)di.FindControl("sid");
				RadioButton rbSelect = (RadioButton)di.FindControl ("rbSelect");
				if (rbSelect != null && rbSelect.Checked && lblSid != null)
				{
					sid = Convert.ToInt32(lblSid.Text);
					lblStatus = (Label)di.FindControl("status");
					break;
				}
			}

			// if sid and status is not zero/null, then delete temp jalrofen entry by hard delete
			if (sid > 0)
			{
				// Only free-form rows are deleted; a selected master row is skipped, but the page
				// still advances.
				if (lblStatus.Text == "FForm Goal")
					TempGRWDBUtil.DeleteFFEntry(sid, "Goals");
				else if (lblStatus.Text == "FForm Resp")
					TempGRWDBUtil.DeleteFFEntry(sid, "Responsibilities");
				else if (lblStatus.Text == "FForm Watr")
					TempGRWDBUtil.DeleteFFEntry(sid,"Winning Attributes");
				else if (lblStatus.Text == "FForm Char")
					TempGRWDBUtil.DeleteFFEntry(sid, "Characters");

				this.MoveToNext();
			}
		}

		/// <summary>
		/// Delete and Save button click event handler call this method
		/// 
		/// This is a default event after clicking buttons
		/// Find next entry, if exist, then bind grid, else clos screen
		/// </summary>
		private void MoveToNext()
		{
			#region reload page check
			if (!isRefreshed)
			{
				this.lblMatrixSid.Text = "Select";
				this.controlJobMatrix.ManagementFunctionListSelectedValue = 0;
				this.controlJobMatrix.LevelofPositionListSelectedValue = 0;
				this.controlJobMatrix.BusinessFunctionListSelectedValue = 0;
				this.controlJobMatrix.IndustryListSelectedValue = 0;
				index = Convert.ToInt32(Session["ffEntryIndex"].ToString());
				htEntry = (Hashtable)Session["freeFormJALROFEN"];

				index ++;

				// Because keys are 1-based, an index equal to Count is still the last valid entry.
				// Both of the first two branches just store the index and rebind.
				if (htEntry.Count > index)
				{
					Session["ffEntryIndex"] = index;
					BindGrid(index);
				}
				else if (htEntry.Count == index)
				{
					Session["ffEntryIndex"] = index;
					BindGrid(index);
				}
				else if (htEntry.Count < index)
				{
					// Once the index passes the last entry, it is put back to that entry before
					// returning to the referring page.
					Session["ffEntryIndex"] = index = index - 1;
					Uri uriBackURL = (Uri)Session["ffBackURL"];
					this.Page.Response.Redirect(uriBackURL.AbsoluteUri,false);
					return;
				}
				
				this.setDefaultMatrix();

			}
			#endregion
		}

		/// <summary>
		/// "Set Matrix" button event handler
		/// </summary>
		private void btnSet_Click(object sender, EventArgs e)
		{
			int id = this.GetJobMatrixSid();
			String message = getMessage(id);
			if(message != "")
			{
				lblMatrixSid.Text = message;
			}
			else
			{
				lblMatrixSid.Text = id.ToString();
			}
		}
		/// <summary>
		/// Gets the error message for a matrix sid, empty if the sid is valid
		/// </summary>
		/// <param name="id">matrixsid</param>
		/// <returns>message</returns>
		private String getMessage(int id)
		{
			String message="";
			// -2 means the selection itself is invalid; -1 and 0 are results returned from the
			// matrix lookup.
			if(id == -2)
			{
				message = "ERROR: Wrong matrix combination";
			}
			else if(id == -1)
			{
				message = "ERROR: No appropriate data for this combination";
			}
			else if(id == 0)
			{
				message = "ERROR: No matrix set for this combination";
			}
			return message;
		}
		/// <summary>
		/// To get the corresponding matrix sid (result of matching everything)
		/// </summary>
		/// <returns>matrixSid</returns>
		private int GetJobMatrixSid()
		{
			
			int jobMatrixSid=0;
			Brilabex.Admin.Biz.Entity.Common.JobMatrix jobMatrix = new Brilabex.Admin.Biz.Entity.Common.JobMatrix();
			
			if(null != this.controlJobMatrix)	
			{
				jobMatrix.ManagementFunctionSid = this.controlJobMatrix.ManagementFunctionListSelectedValue;
				jobMatrix.LevelSid = this.controlJobMatrix.LevelofPositionListSelectedValue;
				jobMatrix.BusinessFunctionSid = this.controlJobMatrix.BusinessFunctionListSelectedValue;
				jobMatrix.IndustrySid = this.controlJobMatrix.IndustryListSelectedValue;
				
				//Check for not selecting matrix related items (user compulsion)
				if(jobMatrix.ManagementFunctionSid == 0 || jobMatrix.LevelSid == 0)
					return -2;	// Means improper matrix combinations
				//Check for not empty combinations for selecion of BusinessSFunction and Industry (user compulsion)
				if((jobMatrix.BusinessFunctionSid != 0 && jobMatrix.IndustrySid == 0) || 
					(jobMatrix.BusinessFunctionSid == 0 && jobMatrix.IndustrySid != 0))
					return -2;	// Means improper matrix combinations
			
				// This fills in jobMatrix.Sid through the object that is passed in.
				GeneralDBUtil.NonApplicableMatrixCombinations_Select(jobMatrix);

				jobMatrixSid = jobMatrix.Sid;
			}
			return jobMatrixSid;
		}
		/// <summary>
		/// This handler is empty and is not wired in InitializeComponent.
		/// </summary>
		private void ValidateSubCategorySid (object source, ServerValidateEventArgs args)
		{
		}
	}
}
