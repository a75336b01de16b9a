namespace Admin.Reports
{
	#region using
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Data;

	using Admin.Common;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using Admin.Controls;

	using SciRec.Web.DropDownLists;
	using SciRec.CommonClasses;
	using BrilaBex.Web.DropDownLists;
	using BrilaBex.CommonClasses;
	using ErrorHandler = SciRec.CommonClasses.ErrorHandler;
	#endregion

	/// <summary>
	/// Summary description for MatrixCombo.
	/// </summary>
	public class MatrixCombos : System.Web.UI.Page
	{
		#region Vars
		/// <summary>
		/// This is indexed by rptType: 0 is no special data and 1 is no valid data. The order must
		/// match the switch in PopulateMatrixDataSets.
		/// </summary>
		public string[] rptHeaders = new string[]{"Matrix Combinations with No Special Data Report" , "Matrix Combinations with No Valid Data Report"};
		/// <summary>
		/// The order matches chkJalrofen1..chkJalrofen3 and the args array passed to the service.
		/// </summary>
		private string[] rptCheckBoxLabels = new string[]{"Goals","Responsibilities","Winning Attributes"};
		/// <summary>
		/// A field starts at 0 on every request and is set only by PopulateMatrixDataSets, so the
		/// header must be set after that call.
		/// </summary>
		private int rptType = 0;
		private string filterExpression="";
		#endregion

		#region Controls

		protected Admin.Controls.Navigator Navigator1;
		protected System.Web.UI.WebControls.Label lblRptName;
		protected Admin.Controls.Navigator menu;

		// Error Message Label
		protected System.Web.UI.WebControls.Label errorMessage;

		protected System.Web.UI.WebControls.Label lblRecordCount;

		protected System.Web.UI.WebControls.CheckBox chkJalrofen1;
		protected System.Web.UI.WebControls.CheckBox chkJalrofen2;
		protected System.Web.UI.WebControls.CheckBox chkJalrofen3;
		protected System.Web.UI.WebControls.Button btnReport;

		// Report Option Panel
		protected System.Web.UI.WebControls.Panel pnlReportOptions;
		protected System.Web.UI.WebControls.TextBox FilterStrTextBox;
		protected System.Web.UI.WebControls.DropDownList FilterOperaterList;
		protected System.Web.UI.WebControls.DropDownList FilterColumnsList;
		protected Admin.Controls.MatrixComboRpt MatrixComboRptControl;
		protected System.Web.UI.WebControls.Button btnFilter;

		#endregion

		#region Page Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Declare Local Vars
			DataView dv = null;

			// Populate Controls
			errorMessage.Text="";
			// The message is cleared on each request, so an error shows for one round trip only.
			errorMessage.Visible=false;

			// Post Back
			if (!IsPostBack)
			{

				lblRecordCount.Visible=false;

				// Populate Controls
				chkJalrofen1.Text=this.rptCheckBoxLabels[0];
				// The first load reports on Goals only.
				chkJalrofen1.Checked=true;
				chkJalrofen2.Text=this.rptCheckBoxLabels[1];
				chkJalrofen3.Text=this.rptCheckBoxLabels[2];


				DataTable dtGridColumns =  MatrixComboRptControl.GridColumnNames;
				// Rows.Find needs a primary key on the table and throws MissingPrimaryKeyException
				// without one. "grwkind" is looked up by key value.
				DataRow dr = dtGridColumns.Rows.Find("grwkind");
				// Remove Controlling Column from List. Could Confuse the user.
				if(dr!=null)
					dtGridColumns.Rows.Remove(dr);

				FilterColumnsList.DataSource = dtGridColumns;
				FilterColumnsList.DataTextField ="DataText";
				FilterColumnsList.DataValueField="DataValue";
				FilterColumnsList.DataBind();


				// Populate Operater List
				DataTable dt = ColumnFilters.GetColumnOperatorList();

				FilterOperaterList.DataSource = dt;
				FilterOperaterList.DataTextField="DataText";
				FilterOperaterList.DataValueField="DataValue";
				FilterOperaterList.DataBind();
				
				// Populate dataview with (no valid data or no special data) for selected combos
				dv = PopulateMatrixDataSets();

				// Populate MatrixCombo Report Control with result
				MatrixComboRptControl.DataSource = dv;

				// Set Report Name and Record Count
				SetRptHeaderInformation();
			} 
		}
		#endregion 

		#region Methods

		/// <summary>
		/// Method SetRptHeaderInformation
		/// Additionally.. Displays amount of Record found for query
		/// </summary>
		private void SetRptHeaderInformation()
		{
			this.lblRptName.Text=rptHeaders[this.rptType];
			if(MatrixComboRptControl.Count > 0  )
			{
				this.lblRecordCount.Text="Total Records Found: " + Convert.ToString(MatrixComboRptControl.Count);
				this.lblRecordCount.Visible=true;
			}
			else
			{
				this.lblRecordCount.Text="";
				this.lblRecordCount.Visible=false;
			}
		}

		/// <summary>
		/// Method DisplayError
		/// </summary>
		/// <param name="Msg"></param>
		private void DisplayError(string Msg)
		{
			errorMessage.Text= Msg;
			errorMessage.Visible=true;
		}
		/// <summary>
		/// Method PopulateMatrixDataSets
		/// </summary>
		/// <returns></returns>
		private DataView PopulateMatrixDataSets()
		{
			DataView dv  = null;
			int iRptType = 0;

			try
			{
				bool[] args = new bool[3];
				args[0]= chkJalrofen1.Checked;
				args[1]  = chkJalrofen2.Checked;
				args[2] = chkJalrofen3.Checked;

				// Query String indicates which report is to be selected
				if (null != Request.QueryString["rpt"])
				{
					string rptTypeString = Request.QueryString["rpt"].ToString();
					switch (rptTypeString)
					{
						case "novaliddata":
							iRptType = 1;
							break;
					}							
				}
				// No rpt value, or any value other than "novaliddata", leaves type 0.
				this.rptType = iRptType;

				// Choose method With no Data or with no Data
				if(iRptType == 1)
				{
					dv = MatrixComboService.GetMatrixCombo_NoValidData_dv(args);
				}
				else
				{
					dv = MatrixComboService.GetMatrixCombo_NoSpecialData_dv(args);
				}

			}
			catch(Exception ex)
			{
				// On failure dv stays null and the caller binds null, with only the message shown.
				DisplayError(ex.Message);
			}

			return dv;

		}

		/// <summary>
		/// Method FilterColumns
		/// </summary>
		private void FilterColumns()
		{
			try
			{
				// A filter is applied only when rows exist. The expression is built from the
				// column, operator and text controls.
				if (MatrixComboRptControl.Count > 0)
				{

					this.filterExpression=ColumnFilters.GetColumnFilterExpr(FilterColumnsList,FilterOperaterList, FilterStrTextBox);
					MatrixComboRptControl.SetDataSourceRowFilter(filterExpression);

				}

			}
			catch(Exception ex)
			{
				// Filter errors go to the shared handler, not the on-page label.
				ErrorHandler.HandleError(ex);				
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
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
			this.ID = "MatrixCombos";
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Buttons Events
		private void btnReport_Click(object sender, System.EventArgs e)
		{
			// The query runs again with the current checkboxes, and then the current filter is
			// reapplied so it survives the new data.
			DataView dv = PopulateMatrixDataSets();

			// Populate MatrixCombo Report Control with result
			MatrixComboRptControl.DataSource = dv;

			// Set Report Name and Record Count
			SetRptHeaderInformation();

			// after new dataview.. use filter if available
			FilterColumns();
					
		}
		/// <summary>
		/// Method btnFilter_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			FilterColumns();
		}
		#endregion
	}
}
