namespace Admin.JobMatrix
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Brilabex.Admin.Biz.Service;
    using Brilabex.Admin.Biz.Entity.Common;
    using SciRec.Interfaces;
   
    using SciRec;
 
    /// <summary>
    /// Summary description for TempJALROFENMgmt.
    /// </summary>
    public class TempJALROFENMgmt : System.Web.UI.Page, ISelectedMatrixChanged
    {
        protected Admin.Controls.Navigator menu;
        protected Admin.Controls.MatrixDataSetControl controlMatrixDataSet;
        protected System.Web.UI.WebControls.Button buttonSearch;
        protected System.Web.UI.WebControls.Button buttonAddNewMatrixDataSet;
        protected System.Web.UI.WebControls.CustomValidator customValidatorJobMatrixDropDownValues;
        protected Admin.Controls.JobMatrixControl controlJobMatrix;
        protected Admin.Controls.FilterControl controlFilter;
        protected System.Web.UI.WebControls.Label message;
        protected System.Web.UI.WebControls.CustomValidator CustomValidator;

        #region Public Properties
        /// <summary>
        /// Write-only. Setting true puts the page back in search mode: Search is shown, Add New and
        /// the message are hidden. Setting false changes nothing.
        /// </summary>
        public bool IsSelectedMatrixChanged
        {
            set
            {
                if (value)
                {
                    this.buttonSearch.Visible = true;
                    this.buttonAddNewMatrixDataSet.Visible = false;
                    this.message.Visible = false;
                }
            }
        }
        #endregion    

        #region Page Event Handler

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            if (!IsPostBack || Request.Form["controlFilter$filterButton"] != null || Request.Form["controlFilter$resetButton"] != null)
            {
                if (Request.Form["controlFilter$filterButton"] != null)
                {
                    // Filter keeps the current selections and turns filtering on. Search is hooked
                    // as the filter callback, and PopulateMatrixDataSet unhooks it in its finally
                    // block.
                    GetMatrixDropDownValues();
                    IsFilterOn = true;
                    this.controlFilter.FilterCallBack += new Admin.Controls.FilterDelegate(Search);                   
                }
                else if (Request.Form["controlFilter$resetButton"] != null)
                {
                    // Reset uses the same callback but leaves IsFilterOn false, so the full
                    // unfiltered list is shown.
                    GetMatrixDropDownValues();                    
                    this.controlFilter.FilterCallBack += new Admin.Controls.FilterDelegate(Search);                                       
                }
                else if (Request.QueryString["displayThisJobMatrix"] != null && Request.Form["buttonSearch"] == null && Request.Form["buttonAddNewMatrixDataSet"] == null)
                {
                    // The lists are bound before the query-string selections are applied to them.
                    BindMatrixDropDownValues();

                    GetMatrixDropDownValuesFromQueryString();                    

                    // Validation also runs the custom validator, which copies the selections into
                    // the sid fields. Search reads those fields, so this call must come first.
                    // Search runs whatever the validation result is.
                    this.Page.Validate();

                    Search();
                }                
            }         
        }
        #endregion


        private void BindMatrixDropDownValues()
        {
            this.controlJobMatrix.BindManagementFunctionMatrix();

            this.controlJobMatrix.BindBusinessFunctionMatrix();

            this.controlJobMatrix.BindLevelMatrix();

            this.controlJobMatrix.BindIndustryMatrix();

            this.controlJobMatrix.IsBindComplete = true;
        }

        private void GetMatrixDropDownValues()
        {
            this.managementFunctionSid = controlJobMatrix.ManagementFunctionListSelectedValue;
            this.businessFunctionSid = controlJobMatrix.BusinessFunctionListSelectedValue;
            this.levelOfPositionSid = controlJobMatrix.LevelofPositionListSelectedValue;
            this.industrySid = controlJobMatrix.IndustryListSelectedValue;
        }

        private void GetMatrixDropDownValuesFromQueryString()
        {
            // A missing key leaves the current selection unchanged. A non-numeric value makes
            // Convert.ToInt32 throw a FormatException.
            object objValue = Request.QueryString["managementFunctionSid"];
            if (objValue != null)
                controlJobMatrix.ManagementFunctionListSelectedValue = Convert.ToInt32(objValue);

            objValue = Request.QueryString["businessFunctionSid"];
            if (objValue != null)
                controlJobMatrix.BusinessFunctionListSelectedValue = Convert.ToInt32(objValue);

            objValue = Request.QueryString["levelOfPositionSid"];
            if (objValue != null)
                controlJobMatrix.LevelofPositionListSelectedValue = Convert.ToInt32(objValue);

            objValue = Request.QueryString["industrySid"];
            if (objValue != null)
                controlJobMatrix.IndustryListSelectedValue = Convert.ToInt32(objValue);
        }

        /// <summary>
        /// Validation has already run by the time of the click, which also loaded the sid fields.
        /// </summary>
        private void buttonSearch_Click(object sender, System.EventArgs e)
        {
            if (Page.IsValid)
            {
                Search();
            }
            else
            {
                ResetMatrixDataSet();
            }
            
        }        
        /// <summary>
        /// Dispatches on GetJobMatrixSid. -1 means the combination is not applicable. 0 means no
        /// matrix yet, so Add New is offered. Anything else loads the data sets, and more than one
        /// set redirects to the browse page.
        /// </summary>
        private void Search()
        {
           
            this.message.Visible = false;

            this.buttonAddNewMatrixDataSet.Visible = false;

            int sidCols = this.GetJobMatrixSid();
            if (sidCols == -1)
            {
                this.message.Text = "No appropriate data for this combination";
                this.message.Visible = true;
            }
            else if (sidCols == 0)
            {
                this.message.Text = "No matrix data for this combination, please click \"Add New Data Set\" button.";
                this.message.Visible = true;
                this.buttonAddNewMatrixDataSet.Visible = true;
                this.buttonSearch.Visible = false;
            }
            else
            {
                PopulateMatrixDataSet();

                this.buttonAddNewMatrixDataSet.Visible = false;

                if (controlMatrixDataSet.Count == 0)
                {
                    buttonAddNewMatrixDataSet.Visible = true;
                }
                else if (controlMatrixDataSet.Count == 1)
                {
                    // With exactly one data set, Add New is offered only when a business function
                    // is selected.
                    if (this.businessFunctionSid > 0)
                    {
                        buttonAddNewMatrixDataSet.Visible = true;
                    }
                }
                else
                {
                    // All four selections are passed on, e.g.
                    // managementFunctionSid=3&businessFunctionSid=0&levelOfPositionSid=5&industrySid=0.
                    // Response.Redirect ends the request here.
                    string returnUrl = "BrowseTempJALROFEN.aspx?";
                    returnUrl += "managementFunctionSid=" + this.managementFunctionSid.ToString() + "&";
                    returnUrl += "businessFunctionSid=" + this.businessFunctionSid.ToString() + "&";
                    returnUrl += "levelOfPositionSid=" + this.levelOfPositionSid.ToString() + "&";
                    returnUrl += "industrySid=" + this.industrySid.ToString();

                    Response.Redirect(returnUrl);
                }
            
            }

        }

        private ArrayList GetJobMatrixDataSet(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
        {
            return JobMatrixService.GetJobMatrixDataSet(sid, managementFunctionSid, businessFunctionSid,
                                                                     levelOfPositionSid, industrySid);
        }

        private ArrayList GetJobMatrixDataSetOwner(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
        {
            return JobMatrixService.GetJobMatrixDataSetOwner(sid, managementFunctionSid, businessFunctionSid,
                                                                     levelOfPositionSid, industrySid);            
        }

        private ArrayList GetJobMatrixDataSetMember(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
        {
            return JobMatrixService.GetJobMatrixDataSetMember(sid, managementFunctionSid, businessFunctionSid,
                                                                     levelOfPositionSid, industrySid);            
        }

        /// <summary>
        /// Loads every data set for the selection (sid 0). The filter applies only when filtering
        /// is on and more than one row came back. A filter error is shown and leaves the previous
        /// DataSource in place.
        /// </summary>
        private void PopulateMatrixDataSet()
        {
            try
            {
                ArrayList arlJobMatrixDataSet = GetJobMatrixDataSet(0, this.managementFunctionSid, this.businessFunctionSid,
                                                                     this.levelOfPositionSid, this.industrySid);
                if (IsFilterOn && arlJobMatrixDataSet.Count > 1)
                {
                    try
                    {
                        Admin.Controls.ViewProperties viewProperties = new Admin.Controls.ViewProperties(arlJobMatrixDataSet);

                        viewProperties.ApplyFilter(controlFilter.FilterColumnsListSelectedText, controlFilter.FilterStrTextBox, controlFilter.FilterOperand);

                        this.controlMatrixDataSet.DataSource = viewProperties.FilteredList;
                    }
                    catch (Exception err)
                    {
                        controlFilter.DisplayErrorMessage(err.Message);
                    }
                }
                else
                {
                    this.controlMatrixDataSet.DataSource = arlJobMatrixDataSet;
                }

                // Runs even when the filter failed.
                this.SetVisibility();
            }
            finally
            {
                // Delegates compare by target and method, so this new instance removes the earlier
                // subscription. If none is attached, it does nothing.
                this.controlFilter.FilterCallBack -= new Admin.Controls.FilterDelegate(Search);
            }
        }

        /// <summary>
        /// Used after failed validation: hides the grid and the filter, and shows the message label
        /// with whatever text it last held.
        /// </summary>
        private void ResetMatrixDataSet()
        {
            this.controlMatrixDataSet.DataSource = null;

            this.message.Visible = true;
            
            this.controlMatrixDataSet.Visible = false;

            this.controlFilter.Visible = false;
        }

        /// <summary>
        /// Saves the data set, then Search recomputes the message and button state from the fresh
        /// data.
        /// </summary>
        private void buttonAddNewMatrixDataSet_Click(object sender, System.EventArgs e)
        {
            if(Page.IsValid)
            {
                SetDescription();

                CreateJobMatrix();

                PopulateMatrixDataSet();

                this.buttonAddNewMatrixDataSet.Visible = false;

                Search();
            }
            else
            {
                ResetMatrixDataSet();
            }
        }

        /// <summary>
        /// "Special" only when all four sids are above 0. Any unselected dimension gives "Common".
        /// </summary>
        private void SetDescription()
        {
            if (this.managementFunctionSid > 0 && this.levelOfPositionSid > 0 &&
                this.businessFunctionSid > 0 && this.industrySid > 0)
            {
                this.description = "Special";
            }
            else
            {
                this.description = "Common";
            }
        }

        #region Insert
        /// <summary>
        /// The classification lists sids as management, level, business, industry, which differs
        /// from the service parameter order. E.g. 3,5,0,0. sid 0 inserts with enteredBy set to the
        /// admin; otherwise it updates with updatedBy set.
        /// </summary>
        private bool CreateJobMatrix()
        {
            int returnSid = 0;

            Admin.Common.CommonFunctions commonFunctions = new Admin.Common.CommonFunctions();

            string strFormat = "{0},{1},{2},{3}";
            string classification;
            object[] parms = new object[4];
            parms[0] = managementFunctionSid;
            parms[1] = levelOfPositionSid;
            parms[2] = businessFunctionSid;
            parms[3] = industrySid;

            classification = string.Format(strFormat, parms);

            if (this.sid == 0)
            {
                return InsertJobMatrixDataSet(0, this.description, classification,
                   this.managementFunctionSid, this.businessFunctionSid, this.levelOfPositionSid, this.industrySid, true,
                   commonFunctions.GetAdminUser().Sid, 0, ref returnSid);
            }
            else
            {
                return UpdateJobMatrixDataSet(this.sid, this.description, classification,
                   this.managementFunctionSid, this.businessFunctionSid, this.levelOfPositionSid, this.industrySid, true,
                   0, commonFunctions.GetAdminUser().Sid, ref returnSid);
            }
        }

        private bool InsertJobMatrixDataSet(int sid, string description, string classification,
            int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid,
            bool isActive, int enteredBy, int updatedBy, ref int newJobMatrixDataSetSid)
        {
            return JobMatrixService.InsertJobMatrixDataSet(sid, description, classification,
             managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid,
             isActive, enteredBy, updatedBy, ref newJobMatrixDataSetSid);
        }
        #endregion

        #region Update

        private bool UpdateJobMatrixDataSet(int sid, string description, string classification,
            int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid,
            bool isActive, int enteredBy, int updatedBy, ref int newJobMatrixDataSetSid)
        {

            return JobMatrixService.UpdateJobMatrixDataSet(sid, description, classification,
                managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid,
                isActive, enteredBy, updatedBy, ref newJobMatrixDataSetSid);
        }
        #endregion


        /// <summary>
        /// Context.Items.Add throws if a key already exists, so this can run only once per request.
        /// </summary>
        private void SetContextInformation()
        {
            this.Context.Items.Add("managementFunctionSid", this.managementFunctionSid);
            this.Context.Items.Add("businessFunctionSid", this.businessFunctionSid);
            this.Context.Items.Add("levelOfPositionSid", this.levelOfPositionSid);
            this.Context.Items.Add("industrySid", this.industrySid);
        }

        /// <summary>
        /// Besides validating, this loads the four selections into the fields that Search,
        /// SetDescription and CreateJobMatrix read.
        /// </summary>
        private void customValidatorJobMatrixDropDownValues_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            GetMatrixDropDownValues();

            string errorMessage = "";
            args.IsValid = Validate(ref errorMessage);
            
            this.customValidatorJobMatrixDropDownValues.ErrorMessage = errorMessage;
        }


        /// <summary>
        /// Management function and level are required. Business function and industry must be
        /// chosen together or both left at 0. The first failure wins, e.g. business 4 with industry
        /// 0 gives "Please select Industry."
        /// </summary>
        private bool Validate(ref string errorMessage)
        {
            if (managementFunctionSid == 0)
            {
                errorMessage = "Please select Management Function.";
                return false;
            }
            else if (this.levelOfPositionSid == 0)
            {
                errorMessage = "Please select Level Of Position.";
                return false;
            }
            else if (this.businessFunctionSid > 0 && this.industrySid == 0)
            {
                errorMessage = "Please select Industry.";
                return false;
            }
            else if (this.businessFunctionSid == 0 && this.industrySid > 0)
            {
                errorMessage = "Please select Business Function.";
                return false;
            }

            return true;
        }


        private void SetVisibility()
        {
            if (this.controlMatrixDataSet.Count == 0)
            {
                this.message.Visible = true;
            }
            else
            {
                this.message.Visible = false;

                this.controlMatrixDataSet.Visible = true;

                this.controlMatrixDataSet.IsViewColumnVisible = true;

                this.controlMatrixDataSet.IsSidColumnVisible = true;

                this.controlFilter.Visible = true;

                // The column list is rebound only while filtering is off, so an active filter
                // keeps its column choice.
                if (!IsFilterOn)
                {
                    this.controlFilter.FilterColumnsDataSource = this.controlMatrixDataSet.ColumnList;
                }
            }
        }


        /// <summary>
        /// Reads Sid from the entity after the lookup. Search treats -1 as not applicable and 0 as
        /// no data set. With no control, 0 is returned.
        /// </summary>
        private int GetJobMatrixSid()
        {
            int sidCols = 0;
            Brilabex.Admin.Biz.Entity.Common.JobMatrix jobMatrix = new Brilabex.Admin.Biz.Entity.Common.JobMatrix();

            if (null == controlJobMatrix)
            {
                return sidCols;
            }

            jobMatrix.BusinessFunctionSid = controlJobMatrix.BusinessFunctionListSelectedValue;
            jobMatrix.LevelSid = controlJobMatrix.LevelofPositionListSelectedValue;
            jobMatrix.ManagementFunctionSid = controlJobMatrix.ManagementFunctionListSelectedValue;
            jobMatrix.IndustrySid = controlJobMatrix.IndustryListSelectedValue;

            SciRec.DBUtils.GeneralDBUtil.NonApplicableMatrixCombinations_Select(jobMatrix);
            sidCols = jobMatrix.Sid;

            return sidCols;
        }

        private void CustomValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {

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
            this.customValidatorJobMatrixDropDownValues.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidatorJobMatrixDropDownValues_ServerValidate);
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            this.CustomValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator_ServerValidate);
            this.buttonAddNewMatrixDataSet.Click += new System.EventHandler(this.buttonAddNewMatrixDataSet_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
    
        /// <summary>
        /// A new page instance serves each request, so these start at 0 on every postback and are
        /// reloaded from the control.
        /// </summary>
        private string description = "";
        private int sid = 0;
        private int managementFunctionSid = 0;
        private int businessFunctionSid = 0;
        private int levelOfPositionSid = 0;
        private int industrySid = 0;
        private bool IsFilterOn = false;
    }
}
