/*
 * Lists login-audit records in a sortable, pageable grid that can be filtered by a date range and
 * by one column condition. The DataView from the database is cached in session, and paging,
 * sorting and filtering all work on that cached view; only the first load and Refresh fetch it
 * again. The sort choice is kept in Session["SORTBY"] and the grid's columns fill the
 * filter-column list on the first load. Because the sort and filter fields are rebuilt on each
 * request, every postback reapplies them from the session and the filter controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SciRec.DBUtils;
using SciRec.CommonClasses;
using Brilabex.Admin.Framework;

namespace Admin.Logs
{
	/// <summary>
	/// Summary description for BrowseLoginAudit.
	/// </summary>
	public class BrowseLoginAudit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid browseLoginAuditDataGrid;
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.Button buttonRefresh;
		protected System.Web.UI.WebControls.DropDownList FilterColumnsList;
		protected System.Web.UI.WebControls.DropDownList FilterOperaterList;
		protected System.Web.UI.WebControls.TextBox FilterStrTextBox;
		protected System.Web.UI.WebControls.Button FilterButton;
		protected Infragistics.WebUI.WebSchedule.WebDateChooser DateFrom;
		protected Infragistics.WebUI.WebSchedule.WebDateChooser DateTo;
		protected System.Web.UI.WebControls.Label lblSortBy;

		// Local attributes
		private System.Data.DataView loginAudits = null; 
		/// <summary>
		/// Non-empty only in a request where a grid header was clicked; otherwise the sort comes
		/// from Session["SORTBY"].
		/// </summary>
		private string sSortExpression = string.Empty;
		/// <summary>
		/// Rebuilt from the filter controls on every postback by BindGrid(DataView), so the filter
		/// survives paging and sorting.
		/// </summary>
		private string filterExpression = string.Empty;

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Only the exact string "false" in Session["SeniorAdmin"] switches to the reduced menu.
            if (Convert.ToString(Session["SeniorAdmin"]) == "false")
            {
                menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
            }
			if (!IsPostBack)
			{
				// SORTBY has to be set before Show_SortBy and BindGrid, because both call ToString
				// on it.
				Session["SORTBY"] = "Sid";
                Show_SortBy();
				// Clearing the cache makes the first load fetch fresh data.
				Session["SESSIONKEY_LOGINAUDITSARRAYLIST"] = null;
                BindGrid();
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
			this.browseLoginAuditDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.browseLoginAuditDataGrid_PageIndexChanged);
			this.browseLoginAuditDataGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.browseLoginAuditDataGrid_SortCommand);			
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region private methods
		/// <summary>
		/// Uses the cached view if there is one and otherwise fetches and caches it; after binding
		/// on the first load, it adds the grid's columns to the filter-column list.
		/// </summary>
		private void BindGrid()
		{
			try
			{	
				if(Session["SESSIONKEY_LOGINAUDITSARRAYLIST"] == null)
				{
					GetLoginAudit();
					Session["SESSIONKEY_LOGINAUDITSARRAYLIST"] = loginAudits;
				}
				else //DataBind from the session
				{
					loginAudits=(System.Data.DataView)Session["SESSIONKEY_LOGINAUDITSARRAYLIST"];
				}		
				BindGrid(loginAudits);

				if (!this.IsPostBack)
				{
					//Create the Columns from the dataGrid
					System.Text.StringBuilder columnsList = CreateColumns(browseLoginAuditDataGrid);
					string[] ColumnsArray = columnsList.ToString().Split(',');
					for(int i=0;i<ColumnsArray.Length;i++)
					{
						// loggedDate is left out of the column filter, since dates are filtered
						// through the date choosers.
						if(ColumnsArray[i] != "[loggedDate]")
						{
							if(ColumnsArray[i].ToLower() == "[sid]")
							{
								// Only the shown text changes to LoginAuditID; the value stays the
								// real column name, which BuildFilterString uses.
								FilterColumnsList.Items.Add(new ListItem("[LoginAuditID]",ColumnsArray[i]));	
							}
							else
							{
								FilterColumnsList.Items.Add(new ListItem(ColumnsArray[i],ColumnsArray[i]));
							}
						}
					}

				}

			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
				throw ex;
			}
		}

		/// <summary>
		/// Date texts are parsed with the current culture and reformatted with the invariant short
		/// date pattern (month/day/year) before they go to the query; empty texts are passed on as
		/// empty.
		/// </summary>
		private void GetLoginAudit()
		{
			
			//Get the filter for the dates
			string fromDateFilter = GetFromDateFilterValue();
			string toDateFilter =   GetToDateFilterValue();
						
			System.Globalization.DateTimeFormatInfo dateInfo = System.Globalization.DateTimeFormatInfo.InvariantInfo;
			DateTime thisDate = new DateTime();

			//Check if date filter is not empty then convert it into the invariant short date format
			if(fromDateFilter != "")
			{
				thisDate = DateTime.Parse(fromDateFilter);
				fromDateFilter = thisDate.ToString("d",dateInfo);
			}
			if(toDateFilter != "")
			{
				thisDate = DateTime.Parse(toDateFilter);
				toDateFilter = thisDate.ToString("d",dateInfo);
			}
			loginAudits = GeneralDBUtil.RetrieveLoginAudit(fromDateFilter,toDateFilter);
		}

		#endregion


		#region Click Events

		private void browseLoginAuditDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			browseLoginAuditDataGrid.CurrentPageIndex = e.NewPageIndex;
			BindGrid();
		}

		private void browseLoginAuditDataGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Only the listed expressions are accepted; any other leaves sSortExpression empty, so
			// the previous session sort stays.
			switch(e.SortExpression)
			{
				case "Sid": 
					sSortExpression = "Sid";
					break;
				case "LoggedInSid":
					sSortExpression = "LoggedInSid";
					break;
				case "EmailAddress":
					sSortExpression = "EmailAddress";
					break;
				case "UserType":
					sSortExpression = "UserType";
					break;
				case "loginSuccess":
					sSortExpression = "loginSuccess";
					break;
				case "isAdmin":
					sSortExpression = "isAdmin";
					break;
				case "loggedDate":
					sSortExpression = "loggedDate";
					break;
			}
			BindGrid();
		}

		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			// Removing the cache entry makes BindGrid fetch again using the current date choosers;
			// the page goes back to 0 because the row count can change.
			Session.Remove("SESSIONKEY_LOGINAUDITSARRAYLIST");
			browseLoginAuditDataGrid.CurrentPageIndex = 0;
			BindGrid();
		}

		#endregion

		#region Utilities
		/// <summary>
		/// Joins the column names of the grid's DataView, each in brackets and separated by commas;
		/// for example, columns Sid and EmailAddress give "[Sid],[EmailAddress]". It returns null
		/// when the grid has no DataSource.
		/// </summary>
		public System.Text.StringBuilder CreateColumns(System.Web.UI.WebControls.DataGrid dataGrid)
		{
			try
			{
				//Create the columns for the grid
				System.Text.StringBuilder columns = new System.Text.StringBuilder();
				
				//get the DataView from the dataGrid
				DataView users = (DataView)dataGrid.DataSource;
				if(users==null)return null;
				
				//iterate thru' columns of the dataView
				foreach(DataColumn column in users.Table.Columns)
				{
					if(columns.Length != 0)
						columns.Append(",");
					columns.AppendFormat("[{0}]", column.ColumnName);
				}
				return columns;
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
				throw ex;
			}
		}

		private void BindGrid(DataView dv)
		{
			try
			{	
				if(dv != null)
				{
					//BuildFilterString
					if(IsPostBack)
						BuildFilterString();
				
					//Filter the view and bind
					if(filterExpression.Length > 0)
					{
						try
						{
							// A filter the DataView rejects is ignored, and the view keeps its
							// previous RowFilter.
							dv.RowFilter = filterExpression;
						}
						catch
						{
																		
						}
					}
					else
					{
						dv.RowFilter = "";
					}
				
					//Set the sort explression
					if(sSortExpression.Length > 0)
					{
						// The sort that was applied is stored so that later postbacks without a
						// header click keep it.
						dv.Sort = sSortExpression;

						Session["SORTBY"]=sSortExpression;
						Show_SortBy();
					}
					else
						dv.Sort = Session["SORTBY"].ToString();
				
				
					browseLoginAuditDataGrid.DataSource = dv;
					CreateColumns(browseLoginAuditDataGrid);
					try
					{
						browseLoginAuditDataGrid.DataBind();
					}
					catch
					{
						// If binding fails, for example because a filter shrank the rows below the
						// current page, it binds again from the first page.
						browseLoginAuditDataGrid.CurrentPageIndex = 0;
						browseLoginAuditDataGrid.DataBind();
					}
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
			}
		}


		/// <summary>
		/// Starts at page 0 and rebinds from the cached view, so filtering never queries the
		/// database.
		/// </summary>
		private void FilterButton_Click(object sender, System.EventArgs e)
		{
			BuildFilterString();
			browseLoginAuditDataGrid.CurrentPageIndex = 0;
			BindGridFromSession();
		}

		//Builds the Filter string depending on the filter selected
		//If the sql column is of Integer type, numeric filter values are expected
		//otherwise string values are expected
		private void BuildFilterString()
		{
			try
			{
				// Filtering is skipped unless a column, an operator and a non-blank value are all
				// given; otherwise filterExpression keeps its previous contents.
				if(FilterColumnsList.SelectedItem.Value != "0" && FilterOperaterList.SelectedItem.Value != "0" && 
					FilterStrTextBox.Text.Trim() != string.Empty )
				{
					// The value is quoted with its single quotes doubled; " Like " wraps it in %
					// on both sides, so abc becomes '%abc%'.
					if(FilterOperaterList.SelectedItem.Value != " Like ")
						filterExpression = new System.Text.StringBuilder().Append(FilterColumnsList.SelectedItem.Value).
																		   Append(FilterOperaterList.SelectedItem.Value).
																		   Append("'").
																		   Append(FilterStrTextBox.Text.Replace("'", "''")).
																		   Append("'").ToString();
																		
					else
						filterExpression = new System.Text.StringBuilder().Append(FilterColumnsList.SelectedItem.Value).
																		   Append(FilterOperaterList.SelectedItem.Value).
																		   Append("'%").
																		   Append(FilterStrTextBox.Text.Replace("'", "''")).
																		   Append("%'").ToString();
																		

					// For these columns, a numeric value replaces the quoted form with a bare
					// number, for example [isAdmin]=1; a non-numeric value keeps the quoted form.
					if(FilterColumnsList.SelectedItem.Value == "[sid]" || 
						FilterColumnsList.SelectedItem.Value == "[loggedInSid]" ||
						FilterColumnsList.SelectedItem.Value == "[loginSuccess]" ||
						FilterColumnsList.SelectedItem.Value == "[isAdmin]")
					{
						if(GeneralUtil.IsNumeric(FilterStrTextBox.Text))
							filterExpression = new System.Text.StringBuilder().Append(FilterColumnsList.SelectedItem.Value).
																			   Append(FilterOperaterList.SelectedItem.Value).
																			   Append(FilterStrTextBox.Text).ToString();
					}
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
				throw ex;
			}
		}

		private string getDateFilter()
		{
			DateTime limit = DateTime.Now.AddDays(300);
			DateTime fromDate = limit ;
			DateTime toDate = limit;
			string stringValue = "";


			//Check if DateFrom and DateTo hold valid dates then
			//retrieve and build the date expression
			if(DateFrom.Value != null && Brilabex.Admin.Framework.Utility.IsDate(DateFrom.Value.ToString()))
			{
				fromDate = DateTime.Parse(DateFrom.Value.ToString());
			}
			if(DateTo.Value != null && Brilabex.Admin.Framework.Utility.IsDate(DateTo.Value.ToString()))
			{
				toDate = DateTime.Parse(DateTo.Value.ToString());
			}

			if(fromDate == limit && toDate == limit)
				return "";
			//Check dates have valid values
			else
			{
				if(fromDate == limit && toDate != limit)
				{
					
					stringValue = "loggedDate<'"+ toDate.AddDays(1).ToString("yyyy-MM-dd") + "'";
				}
				else
					if(fromDate != limit && toDate == limit)
				{				
					
					stringValue = "loggedDate>='"+ fromDate.ToString("yyyy-MM-dd")+ "'";
				}
				else
					if(fromDate != limit && toDate != limit)
				{				
					
					stringValue = "loggedDate>='"+ fromDate.ToString("yyyy-MM-dd")+ "' and loggedDate<'"+ toDate.AddDays(1).ToString("yyyy-MM-dd") + "'";
				}

				return ( stringValue);
			}
		}
		
		private void BindGridFromSession()
		{
			try
			{
				System.Data.DataView dv = (System.Data.DataView)Session["SESSIONKEY_LOGINAUDITSARRAYLIST"];
				BindGrid(dv);
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
				throw ex;
			}
		}

		private string GetFromDateFilterValue()
		{
			// "Select A Date" is the chooser's text when no date is set, so it counts as empty.
			if(DateFrom.Text == null || DateFrom.Text == "Select A Date")
				return "";
			else
				return DateFrom.Text;
		}
		private string GetToDateFilterValue()
		{
			if(DateTo.Text == null || DateTo.Text == "Select A Date")
				return "";
			else
				return DateTo.Text;
		}

		private void Show_SortBy()
		{
			String StrValue = Session["SORTBY"].ToString();
			// The sid column is shown to the user under the name LoginAuditID, matching the filter
			// list.
			if(StrValue.ToLower() == "sid")
				StrValue = "LoginAuditID";
			lblSortBy.Text = StrValue;
		}

		#endregion

	}
}
