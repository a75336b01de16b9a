/*
 * Shows active companies in a paged grid, lets the user narrow the grid with a column, operator
 * and text filter, and collects rows whose delete checkbox was changed. On the first request it
 * reads the data from the database and keeps the DataView in Session. Later paging and filter
 * clicks rebind from that Session copy instead of the database. The filterExpression field starts
 * empty on every request, so the filter and paging handlers rebuild it from the inputs before they
 * bind. DeleteSelected stores the page index and filter inputs under "SAVESTATECOMPANY", and the
 * next first-time load restores that state and then clears it.
 */
namespace Admin.Controls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;		
	using System.Collections;
	using System.Text;

	using SciRec.DBUtils;
	using SciRec.CommonClasses;
	using Brilabex.Admin.Framework;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using Brilabex.Admin.Framework.AbstractClasses;

	/// <summary>
	///		Summary description for BrowseCompany.
	/// </summary>
	public class BrowseCompany : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label BrowseLable;
		protected System.Web.UI.WebControls.DropDownList FilterColumnsList;
		protected System.Web.UI.WebControls.TextBox FilterStrTextBox;
		protected System.Web.UI.WebControls.Button FilterButton;
		protected System.Web.UI.WebControls.DropDownList FilterOperaterList;
		protected System.Web.UI.WebControls.ImageButton ModifyImageButton;
		protected System.Web.UI.WebControls.ImageButton DeleteImageButton;
		protected System.Web.UI.WebControls.DataGrid BrowseCompanyDataGrid;
		protected Brilabex.Admin.Framework.AbstractClasses.Abstract_Company company;
		/// <summary>
		/// Holds the RowFilter text for the current request only. It is empty unless
		/// BuildFilterString or the saved state fills it. BindGrid treats empty as no filter.
		/// </summary>
		private string filterExpression = string.Empty;		

		private void Page_Load(object sender, System.EventArgs e)
		{
			AdminSessionState pageState = new AdminSessionState();
			try
			{
				// The page size is read on every request before any binding, so the first bind and
				// later rebinds use the same size. A setting that is not numeric makes Convert
				// throw, and the catch below passes the error to ErrorHandler.
				BrowseCompanyDataGrid.PageSize= System.Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));
					
				if(!IsPostBack)
				{
					//if each pseudo company remain the last filter option state before leaveing
					if (Session["SAVESTATECOMPANY"] != null)
					{
						// This runs before BindGridFromDB, so a saved filter is already in
						// filterExpression when the grid is first bound.
						pageState = (AdminSessionState)Session["SAVESTATECOMPANY"];
						pageState.RestoreUI(ref filterExpression, ref FilterColumnsList, ref FilterOperaterList, ref FilterStrTextBox);
						// Clearing the key makes the saved state apply to one return visit only.
						Session["SAVESTATECOMPANY"] = null;						
					}
					
					//bind new data to datagrid
					pageState.RestoreGridPageNumber(ref BrowseCompanyDataGrid);
					// This is the only place that reads from the database. Every other bind reuses
					// the DataView stored in Session.
					BindGridFromDB();
				}
				//Advanced version of search lead using ADO book 2 page 226
				// 4-17-2007
				pageState.RestoreGridPageNumber(ref BrowseCompanyDataGrid);
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError (ex);
			}
		}

		//-------------------------------------------------------------------------------------
		#region " GRID EVENT "
		//-------------------------------------------------------------------------------------
		
		/// <summary>
		/// Handle the paging event
		/// </summary>
		public void Page_Grid (object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e) 
		{
			// Set the index then display the data.
			BrowseCompanyDataGrid.CurrentPageIndex = e.NewPageIndex;
			BindGridFromSession();
		}//Page_Grid

		/// <summary>
		/// The method returns null when the data access call returns null. In that case the Session
		/// copy is not replaced, so a view stored by an earlier request stays in place.
		/// </summary>
		private DataView CreateDataSource()
		{
			DataSet ds = CompanyDBUtil.BrowseActiveCompany();
			DataView dv=null;
			if (ds != null)
			{
				dv = new DataView(ds.Tables[0]);
				Session["SESSIONKEY_BROWSECOMPANYDATAVIEW"] = dv;
			}
			return dv;
		}//CreateDataSource

		private void BindGridFromDB()
		{
			DataView dataView = CreateDataSource();

			BindGrid(dataView);
			
			// CreateColumns returns the fixed text "[companySid],[name]" whatever grid is passed.
			// Splitting on the comma gives two items. The square brackets are kept so that each
			// value can be used directly as a column name in a RowFilter.
			StringBuilder strColumns = CreateColumns(BrowseCompanyDataGrid);
			
			string columns = strColumns.ToString();
			string[] strList = columns.Split(',');

			FilterColumnsList.DataSource = strList;
			FilterColumnsList.DataBind();
		}

		private void BindGridFromSession()
		{
			DataView dataView = (DataView)Session["SESSIONKEY_BROWSECOMPANYDATAVIEW"];

			BindGrid(dataView);
		}

		private void BindGrid(DataView dv)
		{
			try
			{
				// Bind the grid
				if (dv != null)
				{
					// The same DataView object is reused across requests through Session, so the
					// filter has to be set or cleared on every bind.
					if (filterExpression.Length > 0)
					{
						try
						{
							// An expression that is not valid makes the RowFilter setter throw.
							// The error is swallowed here, and the view keeps whatever filter it
							// already had.
							dv.RowFilter= filterExpression;
						}
						catch {/*ignore grammar errors*/}	
					}
					else
					{
						// Without this reset, a filter set on an earlier request would still hide
						// rows, because the view lives on in Session.
						dv.RowFilter = "";
					}

					BrowseCompanyDataGrid.DataSource = dv;
					CreateColumns(BrowseCompanyDataGrid);
					BrowseCompanyDataGrid.DataBind();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError (ex);
			}
		}//BindGrid

		//-------------------------------------------------------------------------------------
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
			this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
			this.BrowseCompanyDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.BrowseCompanyDataGrid_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region EVENT HANDLERS
		private void FilterButton_Click(object sender, System.EventArgs e)
		{
			//Advanced version of search lead using ADO book 2 page 226
			// 4-17-2007
			BrowseCompanyDataGrid.CurrentPageIndex = 0;
			// The page index is reset to 0 first, because the filtered data may have fewer pages
			// than the page that was being shown.
			BuildFilterString();
			//change the dataview whenever the user input new criteria
			BindGridFromSession();
		}

		private void BuildFilterString()
		{
			// All three inputs must be filled in, and "0" marks a placeholder choice. If any input
			// is missing, filterExpression keeps its current value.
			if (FilterColumnsList.SelectedItem.Value!="0" && FilterOperaterList.SelectedItem.Value!="0" && FilterStrTextBox.Text.Trim()!=string.Empty)
			{
				// Example: column "[name]", operator " = " and text O'Neil give "[name] =
				// 'O''Neil'". Doubling the quote keeps the text as one literal.
				filterExpression = new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append("'").Append(FilterStrTextBox.Text.Replace("'", "''")).Append("'").ToString();
			}
		}
	
		public System.Text.StringBuilder CreateColumns(System.Web.UI.WebControls.DataGrid dataGrid)
		{
			string[] FilterColumns = {"[companySid]","[name]"};

			StringBuilder strFilterColumns = new StringBuilder(string.Join(",",FilterColumns));
			return strFilterColumns;
		}
		#endregion

		/// <summary>
		/// The filter is rebuilt before binding because filterExpression is empty again on each
		/// postback. Without this step, paging would drop the user's filter.
		/// </summary>
		private void BrowseCompanyDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			BrowseCompanyDataGrid.CurrentPageIndex = e.NewPageIndex;
			BuildFilterString();
			BindGridFromSession();
		}

		#region " BUTTONS HANDLERS "
		public void BrowseUser(object source, System.EventArgs e)
		{
			LinkButton Ibtn;

			Ibtn=(LinkButton)source;
			string argument = Ibtn.CommandArgument;
			// CommandArgument is expected to look like "sid;name". If there is no semicolon,
			// strarr[1] throws IndexOutOfRangeException.
			string[] strarr = argument.Split(';');
			// Context.Items survives Server.Transfer because the transfer continues the same
			// request, which a redirect would not.
			this.Context.Items.Add("companysid",strarr[0]);
			this.Context.Items.Add("companyname",strarr[1]);
			Server.Transfer(Request.ApplicationPath + "/CompanyRegistration/BrowseUser.aspx");
		}

		public void UpdateCompany(object source, System.EventArgs e)
		{
			LinkButton Ibtn;

			Ibtn=(LinkButton)source;
			string argument = Ibtn.CommandArgument;
			this.Context.Items.Add("companysid",argument);
			Server.Transfer(Request.ApplicationPath+"/CompanyRegistration/UpdateRegistration.aspx");
		}

		/// <summary>
		/// For each visible grid row, this compares the checkbox with the isDeleted value in the
		/// Session data. It adds the sid as the key and the new checked state as the value to the
		/// caller's table only when the two differ. It returns false after reporting any exception,
		/// for example when the Session view is missing.
		/// </summary>
		public bool DeleteSelected(ref Hashtable colDeleteCompanies)
		{
			int rowIndex=0;
			int CompanySid=0;
			// The lookup view is built over the whole table and sorted on CompanySid, so FindRows
			// can search by sid and the user's RowFilter cannot hide rows from it.
			try
			{
				// Build up the dataview for selected pattern collection
				DataView smartPatternDv = (DataView)Session["SESSIONKEY_BROWSECOMPANYDATAVIEW"];
				//Get Read Only SmartPattern Data View
				DataView smartPatternDvReadOnly = new DataView(smartPatternDv.Table, "", "CompanySid", DataViewRowState.CurrentRows);
				//Get Selected Row
				for (rowIndex=0; rowIndex<BrowseCompanyDataGrid.Items.Count; rowIndex++)
				{
					DataGridItem dataGridItem = BrowseCompanyDataGrid.Items[rowIndex];
					Label sidLabel = (Label)dataGridItem.FindControl("companySid");
					CheckBox IsDeleted = (CheckBox)dataGridItem.FindControl("isDeleted");

					// A sid label that is empty or not numeric is looked up as 0.
					if (sidLabel.Text.Length > 0 && GeneralUtil.IsNumeric(sidLabel.Text))
						CompanySid = System.Convert.ToInt32(sidLabel.Text);
					else
						CompanySid = 0;

					//get the orginal status of IsDeleted
					DataRowView[] DataRow = smartPatternDvReadOnly.FindRows(CompanySid);
					if (DataRow.Length >0)
					{
						foreach (DataRowView drv in DataRow)
						{
							// A DBNull isDeleted value makes Convert throw, and the method then
							// returns false.
							bool bOriginalDeletedStatus = Convert.ToBoolean(drv["isDeleted"]);

							//delete item only if its delete status has been changed
							if (IsDeleted.Checked!=bOriginalDeletedStatus)
							{
								//Delete performance improvement: only record items changed their status
								if (!colDeleteCompanies.ContainsKey(CompanySid))
								{
									// If a sid appears more than once, the first entry is kept.
									colDeleteCompanies.Add(CompanySid, IsDeleted.Checked);
								}
							}
						}
					}
				}

				// The page index and filter inputs are saved so that the next first-time load of
				// this control can restore the same view.
				BuildFilterString();
				AdminSessionState pageState = new AdminSessionState(BrowseCompanyDataGrid.CurrentPageIndex, filterExpression, FilterColumnsList.SelectedIndex, FilterOperaterList.SelectedIndex, FilterStrTextBox.Text);
				Session["SAVESTATECOMPANY"] = pageState;
				
				return true;
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError (ex);
				return false;
			}
		}//DeleteSelected
		#endregion
	}
}
