using System;
using System.Collections;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Admin.Common;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;


namespace Admin.JobMatrix
{
    public class KTLDataManagement : System.Web.UI.Page
    {
        #region Controls Declaration
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.Button buttonSearch;
		protected System.Web.UI.WebControls.CustomValidator customValidatorJobMatrixDropDownValues;
		protected System.Web.UI.WebControls.DropDownList managementFunctionList;
		protected System.Web.UI.WebControls.DropDownList industryList;
		protected Admin.Controls.FilterControl controlFilter;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator;
		#endregion Controls Declaration

		#region Form Events
		
		private void Page_Load(object sender, System.EventArgs e)
		{

            // Both lists are bound only on the first request. View state keeps the choices across
            // postbacks.
            if (!IsPostBack)
            {

                BindManagementFunctionMatrix();
                BindIndustryMatrix();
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.customValidatorJobMatrixDropDownValues.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidatorJobMatrixDropDownValues_ServerValidate);
			this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region BindData

		/// <summary>
		/// Show the management function matrix, populated in the drop down box.
		/// </summary>
		public void BindManagementFunctionMatrix()
		{

            ArrayList functionList = GetManagementFunctionList();
            managementFunctionList.DataSource = functionList;
			managementFunctionList.DataValueField		= "Sid";
			managementFunctionList.DataTextField		= "Description";
            managementFunctionList.DataBind();  
        }
        
        /// <summary>
		/// Get Arraylist for Management Function matrix to display in the dropdown box on the left.
		/// </summary>
		/// <returns></returns>
		private ArrayList GetManagementFunctionList()
		{
			// Create el new default Management matrix.
			MatrixEntity selectManagementFunction		= new MatrixEntity();
			selectManagementFunction.Sid				= 0;
			selectManagementFunction.Description		= "*** Select Management Function ***";
            ArrayList managementFunctionList			= JobMatrixService.GetManagementFunctionList();
			// The placeholder has Sid 0 and sits at index 0, so the list starts on it. Validate
			// treats 0 as nothing chosen.
			managementFunctionList.Insert(0, selectManagementFunction);
			return managementFunctionList;
		}

		/// <summary>
		/// Show the industry matrix, populated in the drop down box.
		/// </summary>
		public void BindIndustryMatrix()
		{

            industryList.DataSource = GetIndustryCodeMaster();
			industryList.DataValueField		= "Sid";
			industryList.DataTextField		= "Description";
			industryList.DataBind();
		
		}
        
        /// <summary>
		/// Get Arraylist for Industry Matrix to display in the dropdown box on the left.
		/// </summary>		
		private ArrayList GetIndustryCodeMaster()
		{
			// Create el new default Industry matrix.
			MatrixEntity selectIndustry					= new MatrixEntity();
			selectIndustry.Sid							= 0;
			selectIndustry.Description					= "*** Select Industry ***";
            ArrayList industryMatrix					= JobMatrixService.GetIndustryCodeMaster();
			// The same Sid 0 placeholder is used here. An industry left on it fails validation.
			industryMatrix.Insert(0, selectIndustry);
			return industryMatrix;
		}

        #endregion

        #region User defined methods
		
        /// <summary>
		/// handles on search
		/// </summary>
		private void buttonSearch_Click(object sender, System.EventArgs e)
		{

			// Page.IsValid runs the custom validator, so an unset industry stops the transfer.
			if(Page.IsValid)
			{
				Search();
			}

		}
		
        /// <summary>
		/// Redirect to the KTLDataManagementData page.
		/// </summary>
		private void Search()
		{
            // Server.Transfer keeps the browser on this URL and hands the current request,
            // including the posted form, to the data page.
            Server.Transfer("KTLDataManagementData.aspx");
		}

		private void GetMatrixDropDownValues()
		{
			// SelectedValue holds a Sid as text, so these conversions assume numeric Sid values.
			managementFunctionSid	= Convert.ToInt32(managementFunctionList.SelectedValue);
			industrySid				= Convert.ToInt32(industryList.SelectedValue);
        }

        #endregion

        #region User Validation
        private void customValidatorJobMatrixDropDownValues_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			// The Sid fields are filled only here. Validate reads them, so this call must come
			// first.
			GetMatrixDropDownValues();
			string message = "";

			args.IsValid = Validate(ref message);

			// The message is set even on success, where it stays empty.
			customValidatorJobMatrixDropDownValues.ErrorMessage = message;
		}

		private bool Validate(ref string errorMessage)
		{
			// Select Industry
			//
			if(industrySid == 0)
			{
				errorMessage		= "Please select Industry.";
				return false;
			}

			return true;
		}
		#endregion
		
		#region private property
		string description				= "";
		int sid							= 0;
		int managementFunctionSid		= 0;
		int industrySid					= 0;
		#endregion
	}
}
