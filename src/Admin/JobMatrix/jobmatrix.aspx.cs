/*
 * Lets an admin pick a management function, business function, level of position and industry,
 * checks the combination, and lists the matching job matrix data sets in a grid that can be
 * narrowed with a filter control. Page_Load handles the first load and the filter control's filter
 * and reset postbacks, while buttonSearch_Click handles searches once validation has run. Search
 * leads to PopulateMatrixDataSet and then SetVisibility. The four sid fields are state shared by
 * this request: GetMatrixDropDownValues or the dropdown validator must fill them before Validate
 * or PopulateMatrixDataSet reads them. Page_Load hands Search to the filter control's
 * FilterCallBack, and PopulateMatrixDataSet removes that handler again.
 */
namespace Admin.JobMatrix 
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Data.SqlClient;
	using System.Web.UI.WebControls;
	using Admin.Common;
	using SciRec.DBUtils;
	using Brilabex.Admin.Biz.Entity.Common;
	using Brilabex.Admin.Biz.Service;
	using Admin.Controls;
	using System.Collections;

	/// <summary>
	/// Component that acts as a codebehind for the jobmatrix.aspx page.
	/// </summary>
	public class JobMatrix : System.Web.UI.Page, SciRec.Interfaces.ISelectedMatrixChanged
	{
		//// Member Fields
		///------------------------------------------------------------------	
		private string description = "";
		private int sid = 0;

		/// <summary>
		/// Selected dropdown values for the current request, with 0 meaning no selection, as
		/// Validate treats it; a new page instance starts every request at 0.
		/// </summary>
		private int managementFunctionSid = 0;
		private int businessFunctionSid = 0;
		private int levelOfPositionSid = 0;
		private int industrySid = 0;
        /// <summary>
        /// Set only on a filter-button postback; it makes PopulateMatrixDataSet apply the filter
        /// and stops SetVisibility from rebinding the filter's column list.
        /// </summary>
        private bool IsFilterOn = false;

		///ServerControls
		///------------------------------------------------------------------	
		protected Admin.Controls.Navigator menu;
		protected Admin.Controls.MatrixDataSetControl controlMatrixDataSet;
		protected System.Web.UI.WebControls.Button buttonSearch;
		protected System.Web.UI.WebControls.CustomValidator customValidatorJobMatrixDropDownValues;
		protected Admin.Controls.JobMatrixControl controlJobMatrix;
		protected Admin.Controls.FilterControl controlFilter;
		protected System.Web.UI.WebControls.Label message;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator;

		#region ISelectedMatrixChanged Members

		public bool IsSelectedMatrixChanged
		{
			set
			{
			}
		}
		#endregion

		//// Controller Codes
		///------------------------------------------------------------------	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Work happens here only on the first load or when one of the filter control's buttons
			// was posted, found by its posted form key; other postbacks, such as the search
			// button, are left to their event handlers.
			if(!IsPostBack || Request.Form["controlFilter$filterButton"] != null || Request.Form["controlFilter$resetButton"] != null)
			{
                //// Controller Codes for FilterControl
                ///-----------------------------------------------------
                if (Request.Form["controlFilter$filterButton"] != null)
                {
                    // The dropdown values must be in the fields before the callback runs Search,
                    // because PopulateMatrixDataSet passes them to the service.
                    GetMatrixDropDownValues();
                    IsFilterOn = true;
                    controlFilter.FilterCallBack += new FilterDelegate(this.Search);
                }
                else if (Request.Form["controlFilter$resetButton"] != null)
                {
                    // Reset runs the same query with IsFilterOn left false, so the full list is
                    // bound again.
                    GetMatrixDropDownValues();
                    controlFilter.FilterCallBack += new FilterDelegate(this.Search);
                }
                else if (Request.QueryString["displayThisJobMatrix"] != null && Request.Form["buttonSearch"] == null)
                {
                    // The dropdowns are bound first so the values taken from the query string have
                    // items to select.
                    BindMatrixDropDownValues();
                    GetMatrixDropDownValuesFromQueryString();

                    // Validate runs both custom validators, and the dropdown validator also copies
                    // the selections into the sid fields; Search then runs whether or not
                    // validation passed.
                    this.Page.Validate();
                    Search();
                }
			}
		}		


		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.customValidatorJobMatrixDropDownValues.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidatorJobMatrixDropDownValues_ServerValidate);
			this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			this.CustomValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator_ServerValidate);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region Data Access
		/// <summary>
		/// Returns the ArrayList.
		/// <para>If sid parameter is 0, then return a list of all the JobMatrices</para>
		/// <para>else return the arraylist with one jobmatrix.</para>
		/// <para>Also acts as a filter mechanism if  managementFunction/businessFunction/levelofPostion/industry sid are gt 0.</para>
		/// </summary>
		private ArrayList GetJobMatrixDataSet(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
		{
			return JobMatrixService.GetJobMatrixDataSet(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);
		}

		/// <summary>
		/// Returns the ArrayList.
		/// <para>If sid parameter is 0, then return a list of all the JobMatrices</para>
		/// <para>else return the arraylist with one jobmatrix.</para>
		/// <para>Also acts as a filter mechanism if  managementFunction/businessFunction/levelofPostion/industry sid are gt 0.</para>
		/// </summary>
		private ArrayList GetJobMatrixDataSetOwner(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
		{
			return JobMatrixService.GetJobMatrixDataSetOwner(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);
		}

		/// <summary>
		/// Returns the ArrayList.
		/// <para>If sid parameter is 0, then return a list of all the JobMatrices</para>
		/// <para>else return the arraylist with one jobmatrix.</para>
		/// <para>Also acts as a filter mechanism if  managementFunction/businessFunction/levelofPostion/industry sid are gt 0.</para>
		/// </summary>
		private ArrayList GetJobMatrixDataSetMember(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
		{
			return JobMatrixService.GetJobMatrixDataSetMember(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);
		}

		#endregion
		
		#region user defined functions
		/// <summary>
		/// Search
		/// </summary>
		private void buttonSearch_Click(object sender, System.EventArgs e)
		{
			// IsValid is true only when both server validators passed; otherwise the grid is
			// cleared and the message label is shown instead.
			if(this.Page.IsValid == true)
			{
				Search();
				
			}
			else
			{
				ResetMatrixDataSet();
			}			
		}

        /// <summary>
        /// Invokes PopulateMatrixDataSet()
        /// </summary>
        private void Search()
        {
            PopulateMatrixDataSet();
            // The filter is shown before the count check so that it stays visible for any
            // non-empty result. With 0 rows the grid and filter are hidden and the message is
            // shown; with exactly 1 row and a business function selected, the message is shown
            // next to the grid.
            controlFilter.Visible = true;
            if (controlMatrixDataSet.Count == 0)
            {
                controlMatrixDataSet.Visible = false;
                controlFilter.Visible = false;
                message.Visible = true;
            }
            else if (controlMatrixDataSet.Count == 1)
            {
                if (businessFunctionSid > 0)
                {
                    message.Visible = true;
                }
            }
        }
		
		/// <summary>
		/// BindMatrixDropDownValues
		/// </summary>
		private void BindMatrixDropDownValues()
		{
			controlJobMatrix.BindManagementFunctionMatrix();
			controlJobMatrix.BindBusinessFunctionMatrix();
			controlJobMatrix.BindLevelMatrix();
			controlJobMatrix.BindIndustryMatrix();
			// Set only after all four dropdowns have been bound.
			controlJobMatrix.IsBindComplete = true;
		}
		
		/// <summary>
		/// GetMatrixDropDownValues
		/// </summary>
		private void GetMatrixDropDownValues()
		{
			// Copies the four current selections into the fields; it is used on filter and reset
			// postbacks and by the dropdown validator.
			this.managementFunctionSid = controlJobMatrix.ManagementFunctionListSelectedValue;
			this.businessFunctionSid = controlJobMatrix.BusinessFunctionListSelectedValue;
			this.levelOfPositionSid = controlJobMatrix.LevelofPositionListSelectedValue;
			this.industrySid = controlJobMatrix.IndustryListSelectedValue;
		}


		/// <summary>
		/// Fetches values from QueryString and sets the Jobmatrix dropdown values accordingly.
		/// </summary>
		private void GetMatrixDropDownValuesFromQueryString()
		{
			// Each query string key is optional, and a missing key leaves that dropdown's
			// selection as it is; a value that is not numeric makes Convert.ToInt32 throw.
			object managementFunctionSid;
			managementFunctionSid = Request.QueryString["managementFunctionSid"];
			if(managementFunctionSid != null)
				controlJobMatrix.ManagementFunctionListSelectedValue = Convert.ToInt32(managementFunctionSid);


			object businessFunctionSid;
			businessFunctionSid = Request.QueryString["businessFunctionSid"];
			if(businessFunctionSid != null)
				controlJobMatrix.BusinessFunctionListSelectedValue = Convert.ToInt32(businessFunctionSid);

			object levelOfPositionSid;
			levelOfPositionSid = Request.QueryString["levelOfPositionSid"];
			if(levelOfPositionSid != null)
				controlJobMatrix.LevelofPositionListSelectedValue = Convert.ToInt32(levelOfPositionSid);

			object industrySid;
			industrySid = Request.QueryString["industrySid"];
			if(industrySid != null)
				controlJobMatrix.IndustryListSelectedValue = Convert.ToInt32(industrySid);

		}

		/// <summary>
		/// Populates the MatrixDataSet user control from the arrayList returned
		/// from the DB.
		/// </summary>
		private void PopulateMatrixDataSet()
		{
            try
            {
                // A sid of 0 asks for all data sets, narrowed by any of the four selection sids.
                ArrayList arrayList = this.GetJobMatrixDataSet(0, managementFunctionSid,
                    businessFunctionSid, levelOfPositionSid, industrySid);

                // The filter is applied only when there are at least two rows; for example, a
                // single-row result is bound unfiltered even when the filter button was pressed.
                if (IsFilterOn && arrayList.Count > 1)
                {
                    try
                    {
                        ViewProperties viewProp = new ViewProperties(arrayList);

                        viewProp.ApplyFilter(controlFilter.FilterColumnsListSelectedText,
                            controlFilter.FilterStrTextBox,
                            controlFilter.FilterOperand);

                        controlMatrixDataSet.DataSource = viewProp.FilteredList;
                    }

                    catch (Exception ex)
                    {
                        // When the filter throws, the error is shown in the filter control and no
                        // DataSource is assigned on this path.
                        controlFilter.DisplayErrorMessage(ex.Message);
                    }
                }
                else
                {
                    controlMatrixDataSet.DataSource = arrayList;
                }
                SetVisibility();
            }
            finally
            {
                // Runs in finally, so the Search handler added in Page_Load is removed even if the
                // query or the binding throws.
                controlFilter.FilterCallBack -= new FilterDelegate(this.Search);
            }
		}

		/// <summary>
		/// Resets the DataSource of MatrixDataSet to null.
		/// </summary>
		private void ResetMatrixDataSet()
		{
			// Clears the bound data and shows only the message, hiding the grid and the filter.
			controlMatrixDataSet.DataSource = null;
			message.Visible = true;
			controlMatrixDataSet.Visible = false;
			controlFilter.Visible = false;
		}

		/// <summary>
		/// Inserts a Record into the jm_dataSets
		/// <para>returns the db command status.</para> 
		/// </summary>
		private bool InsertJobMatrixDataSet(int sid, string description, string classification, int managementFunctionSid,
			int businessFunctionSid, int levelOfPositionSid, int industrySid, bool isActive, int enteredBy, int updatedBy,
			ref int newJobMatrixDataSetSid)
		{
			// Returns the service's status, and newJobMatrixDataSetSid receives the sid it sets by
			// reference.
			return JobMatrixService.InsertJobMatrixDataSet(sid, description, classification, managementFunctionSid,
				businessFunctionSid, levelOfPositionSid, industrySid, isActive, enteredBy, updatedBy, ref newJobMatrixDataSetSid);
		}

		/// <summary>
		/// Updates a Record in the jm_dataSets
		/// <para>returns the db command status.</para> 
		/// </summary>
		private bool UpdateJobMatrixDataSet(int sid, string description, string classification, int managementFunctionSid,
			int businessFunctionSid, int levelOfPositionSid, int industrySid, bool isActive, int enteredBy, int updatedBy,
			ref int newJobMatrixDataSetSid)
		{
			return JobMatrixService.UpdateJobMatrixDataSet(sid, description, classification, managementFunctionSid,
				businessFunctionSid, levelOfPositionSid, industrySid, isActive, enteredBy, updatedBy, ref newJobMatrixDataSetSid);
		}
		/// <summary>
		/// Sets the managementFunctionSid,
		/// businessFunctionSid, levelOfPositionSid, industrySid to Page's Context..
		/// </summary>
		private void SetContextInformation()
		{
			// Items.Add throws if a key is already present, so this can run at most once per
			// request; the values last only for the current request.
			this.Context.Items.Add("managementFunctionSid", this.managementFunctionSid);
			this.Context.Items.Add("businessFunctionSid", this.businessFunctionSid);
			this.Context.Items.Add("levelOfPositionSid", this.levelOfPositionSid);
			this.Context.Items.Add("industrySid", this.industrySid);
		}

		#endregion

		#region Validations
		private void customValidatorJobMatrixDropDownValues_ServerValidate(object source, 
			System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// The fields are reloaded first because Validate checks the fields, not the dropdown
			// controls.
			GetMatrixDropDownValues();
			string errorMessage = "";
			args.IsValid = this.Validate(ref errorMessage);
			customValidatorJobMatrixDropDownValues.ErrorMessage = errorMessage;
		}

		/// <summary>
		/// Checks that the selected job matrix values form a valid combination.
		/// </summary>
		/// <param name="errorMessage">Receives the validation message.</param>
		/// <returns>true if the selection is valid.</returns>
		private bool Validate(ref string errorMessage)
		{
			
			// Management function and level are required, and business function and industry must
			// be chosen together or not at all. For example, business function 5 with industry 0
			// gives "Please select Industry."; both at 0 passes.
			if(this.managementFunctionSid == 0)
			{
				errorMessage = "Please select Management Function.";
				return false;
			}

			else if(this.levelOfPositionSid == 0)
			{
				errorMessage = "Please select Level Of Position.";
				return false;
			}
				
			else if(this.businessFunctionSid > 0 && this.industrySid == 0)
			{
				errorMessage = "Please select Industry.";
				return false;
			}

			else if(this.businessFunctionSid == 0 && this.industrySid >0)
			{
				errorMessage = "Please select Business Function.";
				return false;
			}
			else
				return true;
		}

		#endregion

		/// <summary>
		/// With rows present, the grid is shown together with its view and sid columns. The
		/// filter's column list is rebound only when not filtering, so the user's column choice
		/// survives a filter postback.
		/// </summary>
		void SetVisibility()
		{
			if(controlMatrixDataSet.Count == 0)
			{
				message.Visible = true;
			}
			else
			{
				message.Visible = false;
				controlMatrixDataSet.Visible = true;
				controlMatrixDataSet.IsViewColumnVisible = true;
				controlMatrixDataSet.IsSidColumnVisible = true;
					controlFilter.Visible = true;

					if(!IsFilterOn)
					{
						controlFilter.FilterColumnsDataSource = controlMatrixDataSet.ColumnList;
					}
			}


		}

		int GetJobMatrixSid()
		{
			int sid = 0;	
			
			// A temporary entity is filled with the four selected values,
			// NonApplicableMatrixCombinations_Select sets its Sid, and that Sid is returned; if
			// controlJobMatrix is null the result is 0.
			Brilabex.Admin.Biz.Entity.Common.JobMatrix oTmpJobMatrix = new Brilabex.Admin.Biz.Entity.Common.JobMatrix();
			
			if(null != controlJobMatrix)
			{
				oTmpJobMatrix.BusinessFunctionSid = controlJobMatrix.BusinessFunctionListSelectedValue;
				oTmpJobMatrix.LevelSid = controlJobMatrix.LevelofPositionListSelectedValue;
				oTmpJobMatrix.ManagementFunctionSid = controlJobMatrix.ManagementFunctionListSelectedValue;
				oTmpJobMatrix.IndustrySid = controlJobMatrix.IndustryListSelectedValue;

				GeneralDBUtil.NonApplicableMatrixCombinations_Select(oTmpJobMatrix);
				sid = oTmpJobMatrix.Sid;
			}
			return sid;
			
		}

		private void CustomValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			int jobMatrixSid = GetJobMatrixSid();
			// Both -1 and 0 count as no usable combination; on any other sid args.IsValid is left
			// unchanged.
			if(jobMatrixSid == -1 || jobMatrixSid == 0)
			{
				args.IsValid = false;
				message.Text = "No appropriate data for this combination";
			}
		}


	}
}
