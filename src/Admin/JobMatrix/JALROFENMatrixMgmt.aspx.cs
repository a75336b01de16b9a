using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Entity.Common;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Framework;
using Admin.Common;
using Admin.Controls;
using SciRec.Interfaces;

namespace Admin.JobMatrix
{
    /// <summary>
    /// Summary description for JALROFENMatrixMgmt.
    /// </summary>
    public class JALROFENMatrixMgmt : System.Web.UI.Page, ISelectedMatrixChanged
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

        #region private fields
        private string description = "";
        private int sid = 0;
        private int managementFunctionSid = 0;
        private int businessFunctionSid = 0;
        private int levelOfPositionSid = 0;
        private int industrySid = 0;
        private bool IsFilterOn = false;
        #endregion

        #region Page Events
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack || Request.Form["controlFilter$filterButton"] != null || Request.Form["controlFilter$resetButton"] != null)
            {
                if (Request.Form["controlFilter$filterButton"] != null)
                {
                    GetMatrixDropDownValues();
                    IsFilterOn = true;
                    controlFilter.FilterCallBack += new Admin.Controls.FilterDelegate(Search); //-- delegate
                }
                else
                    if (Request.Form["controlFilter$resetButton"] != null)
                    {
                        GetMatrixDropDownValues();
                        controlFilter.FilterCallBack += new Admin.Controls.FilterDelegate(Search); //-- delegate
                    }
                    else
                        if (Request.QueryString["displayThisJobMatrix"] != null)
                            if (Request.Form["buttonSearch"] == null)
                                if (Request.Form["buttonAddNewMatrixDataSet"] == null)
                                {
                                    BindMatrixDropDownValues();
                                    GetMatrixDropDownValuesFromQueryString();
                                    Page.Validate();
                                    Search();
                                }
            }
        }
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
            customValidatorJobMatrixDropDownValues.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidatorJobMatrixDropDownValues_ServerValidate);
            buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            CustomValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator_ServerValidate);
            buttonAddNewMatrixDataSet.Click += new System.EventHandler(this.buttonAddNewMatrixDataSet_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}
        #endregion

        #region Database Calls
        /// <summary>
        /// Gets the Matrix Data Set by matrix combination
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="managementFunctionSid"></param>
        /// <param name="businessFunctionSid"></param>
        /// <param name="levelOfPositionSid"></param>
        /// <param name="industrySid"></param>
        /// <returns></returns>
        private ArrayList GetJobMatrixDataSet(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
        {
            return JobMatrixService.GetJobMatrixDataSet(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);
        }

        /// <summary>
        /// Gets the Matrix Data Set for users the logged in user owns, specified by matrix combination 
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="managementFunctionSid"></param>
        /// <param name="businessFunctionSid"></param>
        /// <param name="levelOfPositionSid"></param>
        /// <param name="industrySid"></param>
        /// <returns></returns>
        private ArrayList GetJobMatrixDataSetOwner(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
        {
            return JobMatrixService.GetJobMatrixDataSetOwner(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);
        }

        /// <summary>
        /// Gets the Matrix Data Set for users the logged in user is paired with, specified by matrix combination 
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="managementFunctionSid"></param>
        /// <param name="businessFunctionSid"></param>
        /// <param name="levelOfPositionSid"></param>
        /// <param name="industrySid"></param>
        /// <returns></returns>
        private ArrayList GetJobMatrixDataSetMember(int sid, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid)
        {
            return JobMatrixService.GetJobMatrixDataSetMember(sid, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);
        }
        #endregion

        #region Page Handlers

        private void buttonSearch_Click(object sender, System.EventArgs e)
        {
            if (Page.IsValid)
                Search();
            else
                ResetMatrixDataSet();
        }

        /// <summary>
        /// Resets the Matrix Data Set datagrid
        /// </summary>
        private void ResetMatrixDataSet()
        {
            controlMatrixDataSet.DataSource = null;
            message.Visible = true;
            controlMatrixDataSet.Visible = false;
            controlFilter.Visible = false;
        }

        /// <summary>
        /// Click Handler to Search the Matrix Data Set datagrid
        /// </summary>
        private void Search()
        {
            //-- Hide error messages
            message.Visible = false;
            buttonAddNewMatrixDataSet.Visible = false;
            
            //-- Check if combination has appropriate data 
            sid = GetJobMatrixSid();

            if (sid == -1)
            {
                message.Text = "No appropriate data for this combination";
                message.Visible = true;
            }
            else
            {
                if (sid == 0)
                {
                    message.Text = "No matrix data for this combination, please click \"Add New Data Set\" button.";
                    message.Visible = true;
                    buttonAddNewMatrixDataSet.Visible = true;
                    buttonSearch.Visible = false;
                }
                else
                {
                    PopulateMatrixDataSet();
                    buttonAddNewMatrixDataSet.Visible = false;

                    //-- Check if this combination should be pre-populated, based on rules
                    if (controlMatrixDataSet.Count == 0)
                        buttonAddNewMatrixDataSet.Visible = true;
                    else
                    {
                        if (controlMatrixDataSet.Count == 1)
                        {
                            if (businessFunctionSid > 0)
                            {
                                buttonAddNewMatrixDataSet.Visible = true;
                            }
                        }
                        else
                        {
                            string url = "ExportToXml.aspx?";

                            url += "managementFunctionSid=" + managementFunctionSid.ToString() + "&";
                            url += "businessFunctionSid=" + businessFunctionSid.ToString() + "&";
                            url += "levelOfPositionSid=" + levelOfPositionSid.ToString() + "&";
                            url += "industrySid=" + industrySid.ToString();

                            Response.Redirect(url);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds job matrix values from database to dropdowns control
        /// </summary>
        private void BindMatrixDropDownValues()
        {
            controlJobMatrix.BindManagementFunctionMatrix();
            controlJobMatrix.BindBusinessFunctionMatrix();
            controlJobMatrix.BindLevelMatrix();
            controlJobMatrix.BindIndustryMatrix();
            controlJobMatrix.IsBindComplete = true;
        }

        /// <summary>
        /// Gets job matrix values from dropdowns into public properties
        /// </summary>
        private void GetMatrixDropDownValues()
        {
            managementFunctionSid = controlJobMatrix.ManagementFunctionListSelectedValue;
            businessFunctionSid = controlJobMatrix.BusinessFunctionListSelectedValue;
            levelOfPositionSid = controlJobMatrix.LevelofPositionListSelectedValue;
            industrySid = controlJobMatrix.IndustryListSelectedValue;
        }

        /// <summary>
        /// Gets job matrix values from Query Strings into public properties
        /// </summary>
        private void GetMatrixDropDownValuesFromQueryString()
        {

            object key = Request.QueryString["managementFunctionSid"];

            if (key != null)
                controlJobMatrix.ManagementFunctionListSelectedValue = Convert.ToInt32(key);

            key = Request.QueryString["businessFunctionSid"];

            if (key != null)
                controlJobMatrix.BusinessFunctionListSelectedValue = Convert.ToInt32(key);

            key = Request.QueryString["levelOfPositionSid"];
            if (key != null)
                controlJobMatrix.LevelofPositionListSelectedValue = Convert.ToInt32(key);

            key = Request.QueryString["industrySid"];
            if (key != null)
                controlJobMatrix.IndustryListSelectedValue = Convert.ToInt32(key);
        }

        /// <summary>
        /// Populates the Matrix Data Set dropdown control
        /// </summary>
        private void PopulateMatrixDataSet()
        {
            try
            {
                ArrayList jobMatrixDataSetList;

                //--Get Matrix data set from Database
                jobMatrixDataSetList = GetJobMatrixDataSet(0, 
                    managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid);

                if (IsFilterOn && jobMatrixDataSetList.Count > 1)
                {
                    try
                    {
                        ViewProperties filteredMasterJobsList = new ViewProperties(jobMatrixDataSetList);

                        filteredMasterJobsList.ApplyFilter(
                            controlFilter.FilterColumnsListSelectedText,
                            controlFilter.FilterStrTextBox,
                            controlFilter.FilterOperand);

                        controlMatrixDataSet.DataSource = filteredMasterJobsList.FilteredList;
                    }
                    catch (Exception ex)
                    {
                        controlFilter.DisplayErrorMessage(ex.Message);
                    }
                }
                else
                {
                    controlMatrixDataSet.DataSource = jobMatrixDataSetList;
                }

                SetVisibility();

            }

            finally
            {
                controlFilter.FilterCallBack -= new Admin.Controls.FilterDelegate(Search); //-- multicast delegate
            }

        }

        /// <summary>
        /// Click Handler to Add New Matrix Data Set 
        /// </summary>
        private void buttonAddNewMatrixDataSet_Click(object sender, System.EventArgs e)
        {
            if (Page.IsValid)
            {
                SetDescription();
                sid = GetJobMatrixSid();
                CreateJobMatrix();
                PopulateMatrixDataSet();
                buttonAddNewMatrixDataSet.Visible = false;
                Search();
            }
            else
                ResetMatrixDataSet();
        }

        /// <summary>
        /// Sets description for new matrix based on values of respective IDs
        /// </summary>
        private void SetDescription()
        {
            if (managementFunctionSid > 0 && levelOfPositionSid > 0 && businessFunctionSid > 0 && industrySid > 0)
            {
                description = "Special";
            }
            else
            {
                description = "Common";
            }
        }

        /// <summary>
        /// Creates new matrix in the database
        /// </summary>
        private bool CreateJobMatrix()
        {
            //--jobMatrixSid will hold SID of the newly inserted matrix(out ref)
            int jobMatrixSid = 0;

            CommonFunctions enterByUser = new CommonFunctions();

            //--Concatenation of SIDs forms classification code. Ex: Management,level,business,industry SID (1,2,0,0)          
            string concatenatedString = "{0},{1},{2},{3}";

            string classification = string.Format(concatenatedString,
                managementFunctionSid,levelOfPositionSid,
                businessFunctionSid,industrySid);

            //--if this is new matrix
            if (sid == 0)
                return InsertJobMatrixDataSet(
                    0,
                    description,
                    classification,
                    managementFunctionSid,
                    businessFunctionSid,
                    levelOfPositionSid,
                    industrySid,
                    true, //--ISActive is always true from Admin Web
                    enterByUser.GetAdminUser().Sid, // Entered By
                    0, // 0 = Updated By
                    ref jobMatrixSid);
            else
                return UpdateJobMatrixDataSet(
                    sid,
                    description,       
                    classification,
                    managementFunctionSid,
                    businessFunctionSid,
                    levelOfPositionSid,
                    industrySid,
                    true, //--ISActive is always true from Admin Web
                    0, // 0 = Entered By
                    enterByUser.GetAdminUser().Sid, // Updated By
                    ref jobMatrixSid);
        }

        /// <summary>
        /// Calls Insert stored procedure in the database
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="description"></param>
        /// <param name="classification"></param>
        /// <param name="managementFunctionSid"></param>
        /// <param name="businessFunctionSid"></param>
        /// <param name="levelOfPositionSid"></param>
        /// <param name="industrySid"></param>
        /// <param name="isActive"></param>
        /// <param name="enteredBy"></param>
        /// <param name="updatedBy"></param>
        /// <param name="newJobMatrixDataSetSid"></param>
        /// <returns></returns>
        private bool InsertJobMatrixDataSet(int sid, string description, string classification, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid, bool isActive, int enteredBy, int updatedBy, ref int newJobMatrixDataSetSid)
        {
            return JobMatrixService.InsertJobMatrixDataSet(sid, description, classification, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid, isActive, enteredBy, updatedBy, ref newJobMatrixDataSetSid);
        }

        /// <summary>
        /// Calls Update stored procedure in the database
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="description"></param>
        /// <param name="classification"></param>
        /// <param name="managementFunctionSid"></param>
        /// <param name="businessFunctionSid"></param>
        /// <param name="levelOfPositionSid"></param>
        /// <param name="industrySid"></param>
        /// <param name="isActive"></param>
        /// <param name="enteredBy"></param>
        /// <param name="updatedBy"></param>
        /// <param name="newJobMatrixDataSetSid"></param>
        /// <returns></returns>
        private bool UpdateJobMatrixDataSet(int sid, string description, string classification, int managementFunctionSid, int businessFunctionSid, int levelOfPositionSid, int industrySid, bool isActive, int enteredBy, int updatedBy, ref int newJobMatrixDataSetSid)
        {
           return JobMatrixService.UpdateJobMatrixDataSet(sid, description, classification, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid, isActive, enteredBy, updatedBy, ref newJobMatrixDataSetSid);
        }

        /// <summary>
        /// Sets context information
        /// </summary>
        private void SetContextInformation()
        {
            Context.Items.Add("managementFunctionSid", managementFunctionSid);
            Context.Items.Add("businessFunctionSid", businessFunctionSid);
            Context.Items.Add("levelOfPositionSid", levelOfPositionSid);
            Context.Items.Add("industrySid", industrySid);
        }

        #endregion

        #region Validators
        /// <summary>
        /// Validates job matrix dropdowns
        /// </summary>
        private void customValidatorJobMatrixDropDownValues_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            GetMatrixDropDownValues();
            string errorMessage = "";
            args.IsValid = Validate(ref errorMessage);
            customValidatorJobMatrixDropDownValues.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Validates the job matrix dropdown
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        private bool Validate(ref string errorMessage)
        {          
            if (managementFunctionSid == 0)
            {
                errorMessage = "Please select Management Function.";
                return false;
            }

            if (levelOfPositionSid == 0)
            {
                errorMessage = "Please select Level Of Position.";
                return false;
            }

            if (businessFunctionSid > 0 && industrySid == 0)
            {
                errorMessage = "Please select Industry.";
                return false;
            }

            if (businessFunctionSid == 0 && industrySid > 0)
            {
                errorMessage = "Please select Business Function.";
                return false;
            }

            return true;
        }
        #endregion

        #region Setting Visibility
        private void SetVisibility()
        {
            if (controlMatrixDataSet.Count == 0)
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

                if (!IsFilterOn)
                {
                    controlFilter.FilterColumnsDataSource = controlMatrixDataSet.ColumnList;
                }
            }
        }
        #endregion

        /// <summary>
        /// Get matrix SID if there is a match in SciRec core database
        /// </summary>
        /// <returns>Matrix SID</returns>
        private int GetJobMatrixSid()
        {
            //--Matrix SID initialized to 0. 0 means new combination ready for insertion
            int sid = 0;

            //--Check if any field was null
            if (!(null == controlJobMatrix))
            {
                Brilabex.Admin.Biz.Entity.Common.JobMatrix matrixCombination = new Brilabex.Admin.Biz.Entity.Common.JobMatrix();

                matrixCombination.BusinessFunctionSid = controlJobMatrix.BusinessFunctionListSelectedValue;
                matrixCombination.LevelSid = controlJobMatrix.LevelofPositionListSelectedValue;
                matrixCombination.ManagementFunctionSid = controlJobMatrix.ManagementFunctionListSelectedValue;
                matrixCombination.IndustrySid = controlJobMatrix.IndustryListSelectedValue;

                //-- Check for non-applicable matrix combinations in SciRec core database
                SciRec.DBUtils.GeneralDBUtil.NonApplicableMatrixCombinations_Select(matrixCombination);

                //-- Return matrix SID
                sid = matrixCombination.Sid;
            }
            return sid;
        }

        private void CustomValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {

        
        }
    
        #region Interface methods 
        public bool IsSelectedMatrixChanged
        {
            set
            {
                //-- Set contol states after users searchs for opther matrix
                //-- show search button
                //-- Hide Add New data button
                //-- Set message label
                if (value)
                {
                    buttonSearch.Visible = true;
                    buttonAddNewMatrixDataSet.Visible = false;
                    message.Visible = false;
                }
            }
        }
        #endregion
    }
}
