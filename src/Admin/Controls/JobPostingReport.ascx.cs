using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Framework;
using Brilabex.Admin.Biz.Entity;
using SciRec.CommonClasses;
using Brilabex.Admin.Biz.Service;

namespace Admin.Controls
{
	/// <summary>
	///		Summary description for JobPostingReport.
	/// </summary>
	public class JobPostingReport : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label lblNoFound;

		protected System.Web.UI.WebControls.PlaceHolder plhFilter;
		protected System.Web.UI.WebControls.DropDownList FilterColumnsList;
		protected System.Web.UI.WebControls.DropDownList FilterOperaterList;
		protected System.Web.UI.WebControls.TextBox FilterStrTextBox;
		protected System.Web.UI.WebControls.Button FilterButton;

		private string filterExpression = string.Empty;
		private string sSortExpression = string.Empty;

		private DataView dvPositions = null;
		public string SortField = "";
		public DateTime  FromDate = DateTime.Parse("01/01/2000");
		public DateTime  ToDate = DateTime.Parse("01/01/2050");
		public string Status = null;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Page size comes from the "Admin.PageSize" setting on every request; a missing or
			// non-numeric setting makes Convert.ToInt16 throw.
			DataGrid1.PageSize = Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));
			// Column 7 of the grid is hidden on every load, whatever the .ascx declares.
			DataGrid1.Columns[7].Visible = false;
			
			if(!IsPostBack)
			{
				// The filter stays hidden until GetDataFromDB loads data, so it cannot run against
				// an empty session.
				plhFilter.Visible = false;
				BindGrid();
			}

		}

		/// <summary>
		/// This overload only fills the column list on first load; the data itself is bound by
		/// BindGrid(DataView).
		/// </summary>
		private void BindGrid()
		{
			try
			{
				if(!IsPostBack)
				{
					PopulateFilter();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
				throw ex;
			}
		}
		private void PopulateFilter()
		{
			// Values are bracketed so they can go straight into a DataView RowFilter;
			// BuildFilterString compares against these exact strings.
			string filterColumns = "[sid],[creationDate],[jobTitle],[companyName],[submitter],[jobPoints]";
			FilterColumnsList.DataSource = filterColumns.ToString().Split(',');
			FilterColumnsList.DataBind();
		}

		/// <summary>
		/// Reset filter controls to default values
		/// </summary>
		private void ResetFilter()
		{
			FilterColumnsList.SelectedIndex = 0;
			FilterOperaterList.SelectedIndex = 0;
			FilterStrTextBox.Text = "";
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
			this.DataGrid1.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.DataGrid1_Sort);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);
			this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
		}
		#endregion
		/// <summary>
		/// Event handler on the dategrid Command event for all the Lavk buttons.
		/// </summary>
		/// <param name="sender">sender object</param> 
		/// <param name="e">event arguments object</param> 
		private void DataGrid1_ItemCommand(object sender, DataGridCommandEventArgs e)
		{
			// Each link button carries the position sid as its CommandArgument; an empty argument
			// ignores the command.
			String sPositionSid = (String) e.CommandArgument;
			// Check if positionSid is available in the command argument
			if(sPositionSid != null && sPositionSid.Length > 0)
			{
				switch(((LinkButton) e.CommandSource).CommandName)
				{
					case "CandidateRequirement":
						Response.Redirect(Request.ApplicationPath + "/Job/JobRequirementDisplay.aspx?positionSid="+ sPositionSid);
						break;
					case "ViewSummary":
						Response.Redirect(Request.ApplicationPath + "/Job/JobFreeFormSummary.aspx?positionSid="+ sPositionSid);
						break;
					case "JobSummary":
						Response.Redirect(Request.ApplicationPath + "/Job/JobSummary.aspx?positionSid="+ sPositionSid);
						break;
					case "Applicants":
						Response.Redirect(Request.ApplicationPath + "/Job/JobApplicants.aspx?positionSid="+ sPositionSid);
						break;
					case "ShortList":
						Response.Redirect(Request.ApplicationPath + "/Job/CandidateShortList.aspx?positionSid="+ sPositionSid);
						break;
					case "JobReward":
						// JobReward goes to the same page as JobSummary.
						Response.Redirect(Request.ApplicationPath + "/Job/JobSummary.aspx?positionSid="+ sPositionSid);
						break;
					case "LongList":
						Response.Redirect(Request.ApplicationPath + "/Job/CandidateLongList.aspx?positionSid="+ sPositionSid);
						break;
				}
			}
		}

		/// <summary>
		/// Event parameters. The function handles "Page" event,
		/// </summary>
		protected void DataGrid1_Page(Object sender, DataGridPageChangedEventArgs e)
		{
			// The grid is bound before the page index is set, so the new index shows only on the
			// next bind.
			BindGridFromSession();
			// Set CurrentPageIndex to the page the user clicked.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
		}

		/// <summary>
		/// The function handles Sort event sorting the grid by column(s).
		/// </summary>
		private void DataGrid1_Sort(object sender, DataGridSortCommandEventArgs e)
		{
			sSortExpression = e.SortExpression;	
			// The sort is kept in session so paging and filtering reuse it; GetDataFromDB clears
			// it.
			Session["SORT"] = sSortExpression;
			
			// Get the DataView from Session
			dvPositions = (DataView)Session["JobPostingList"];

			// Call sorting on dataview
			BindGrid(dvPositions);
		}

		//get data from DB
		public void GetDataFromDB()
		{
			// Callers set FromDate, ToDate, Status and SortField before calling; this fetches
			// fresh data and resets page, filter and sort.
			plhFilter.Visible = true;
			
			// Column 13 is shown only for closed postings.
			if(Status == "Closed")
				DataGrid1.Columns[13].Visible = true;
			else
				DataGrid1.Columns[13].Visible = false;
			// Get the list of Positions and set datagrid
			DataView dv = JobPostingService.GetListPositions(FromDate,ToDate,Status,SortField);
			Session["JobPostingList"]= dv ;	
			DataGrid1.CurrentPageIndex = 0;
			ResetFilter();
			// These must hold empty strings, not null, because BindGrid calls ToString on both.
			Session["FILTER"] = "";
			Session["SORT"] = "";
			BindGrid(dv);
		}					
	
		/// <summary>
		/// Get the dataview from session and call Bind function for setting datagrid
		/// </summary>
		private void BindGridFromSession()
		{
			dvPositions = (DataView)Session["JobPostingList"];
			BindGrid(dvPositions);
		}
		
		private void FilterButton_Click(object sender, EventArgs e) 
		{
			DataGrid1.CurrentPageIndex = 0;
			BuildFilterString();
			BindGridFromSession();
		}

		/// <summary>
		/// Function builds the filter string to be used in dataview
		/// </summary>
		private void BuildFilterString()
		{
			// Build the filter string.
			try
			{
								
				// Alter filter string according to the type of the columns the user filters by
				if(FilterColumnsList.SelectedItem.Value!="0" && 
					FilterOperaterList.SelectedItem.Value!="0" && 
					FilterStrTextBox.Text.Trim()!=string.Empty)
				{
					// Text values are quoted with single quotes doubled, e.g. O'Neil becomes
					// 'O''Neil'; Like wraps the text in % for a contains match.
					if(FilterOperaterList.SelectedItem.Value != " Like ")
						filterExpression = new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value)
							.Append("'").Append(FilterStrTextBox.Text.Replace("'", "''")).Append("'").ToString();
					else filterExpression = new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value)
							.Append("'%").Append(FilterStrTextBox.Text.Replace("'", "''")).Append("%'").ToString();
														
					
					// Numeric columns are rebuilt unquoted when the text is numeric, e.g.
					// [jobPoints] > 5.
					if(FilterColumnsList.SelectedItem.Value=="[sid]" || FilterColumnsList.SelectedItem.Value=="[jobPoints]")
					{
						if(GeneralUtil.IsNumeric(FilterStrTextBox.Text))
							filterExpression = new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value)
								.Append(FilterStrTextBox.Text).ToString();
					}

					// A date matches a whole day: "= 3/5/2010" becomes >= '2010-03-05' and <
					// '2010-03-06'; ">" starts at the next day; "<>" keeps rows outside that day.
					if(FilterColumnsList.SelectedItem.Value=="[creationDate]")
					{
						if(Utility.IsDate(FilterStrTextBox.Text))
						{
							string Column = FilterColumnsList.SelectedItem.Value;
							string Operator = FilterOperaterList.SelectedItem.Value.Trim();

							string strDatetxt = FilterStrTextBox.Text;
							DateTime dateVal = DateTime.Parse(strDatetxt);
							DateTime NextDateVal = dateVal.AddDays(1);
							
							if(Operator == "=")
							{
								filterExpression = Column+ ">='" + dateVal.ToString("yyyy-MM-dd") + "'"
									+" and " + Column +"<'"+NextDateVal.ToString("yyyy-MM-dd")+"'";
							}
							else if(Operator == ">")
							{
								filterExpression = Column + ">='" + NextDateVal.ToString("yyyy-MM-dd")+ "'";
							}
							else if(Operator == "<")
							{
								filterExpression = Column + "<'" + dateVal.ToString("yyyy-MM-dd") +"'";
							}
							else if(Operator == "<>")
							{
								filterExpression = Column + "<'" + dateVal.ToString("yyyy-MM-dd") +"'"
									+" or " + Column +">='"+NextDateVal.ToString("yyyy-MM-dd")+"'";
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError(ex);
				throw ex;
			}
		}

		/// <summary>
		/// function outputs the dataview on the datagrid taking into account
		/// sorting and filtering
		/// </summary>
		/// <param name="dv">dataview returned from userDB</param>
		private void BindGrid(DataView dv)
		{
			try
			{
				if (dv != null)
				{
					// Apply filtering if filter expression is set
					if(filterExpression.Length > 0)
					{
						// A new filter is saved to session so later paging and sorting keep it;
						// with none, the saved one is reused.
						dv.RowFilter = filterExpression;
						Session["FILTER"] = filterExpression;
					}
					else
					{
						dv.RowFilter = Session["FILTER"].ToString();
					}
					
					// With no saved sort, newest postings come first.
					if(Session["SORT"].ToString().Length > 0)
					{
						dv.Sort = Session["SORT"].ToString();
					}
					else
						dv.Sort = "creationDate DESC" ;


					DataGrid1.DataSource = dv;
					try
					{
						DataGrid1.DataBind();
					}
					catch
					{
						// If binding fails, e.g. the current page is past the end after filtering,
						// it rebinds from the first page.
						DataGrid1.CurrentPageIndex = 0;
						DataGrid1.DataBind();
					}
					// The field is cleared so the next request falls back to the session filter.
					filterExpression = string.Empty;
				}
			}
			catch (Exception ex)
			{
				// Errors here are logged and not rethrown, so the page still renders.
				ErrorHandler.HandleError(ex);
			}
		}

		private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// Set CurrentPageIndex to the page the user clicked.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
					
			// Get the DataView from Session
			dvPositions = (DataView)Session["JobPostingList"];

			// Call sorting on dataview
			BindGrid(dvPositions);
		}
	}
}
