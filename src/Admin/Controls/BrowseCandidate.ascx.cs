using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections;
using ErrorHandler = SciRec.CommonClasses.ErrorHandler;
using GeneralUtil = SciRec.CommonClasses.GeneralUtil;
using AdminSessionState = SciRec.CommonClasses.AdminSessionState;
using System.Data.SqlClient;
using System.Data.SqlTypes;


namespace Admin.Controls	
{
	/// <summary>
	/// Lists candidates, either active or deleted. Each mode caches its DataView in session under
	/// its own key. The parent's btnDelete caption, not ShowDeleted, picks the key, so the parent
	/// must contain a Button with ID btnDelete.
	/// </summary>
	public class BrowseCandidate : System.Web.UI.UserControl 
	{
		protected System.Web.UI.WebControls.Label BrowseLable;
		protected System.Web.UI.WebControls.DropDownList FilterColumnsList;
		protected System.Web.UI.WebControls.TextBox FilterStrTextBox;
		protected System.Web.UI.WebControls.Button FilterButton;
		protected System.Web.UI.WebControls.DropDownList FilterOperaterList;
		protected System.Web.UI.WebControls.ImageButton ModifyImageButton;
		protected System.Web.UI.WebControls.ImageButton DeleteImageButton;
		protected System.Web.UI.WebControls.DataGrid browseCandidateDataGrid;
		protected Brilabex.Admin.Framework.AbstractClasses.Abstract_Company company;
		protected System.Web.UI.WebControls.Label lblSortBy;

		private  string sSortExpression = string.Empty;
		private string filterExpression = string.Empty;
		private bool showDeleted = false;

		/// <summary>
		/// Set by the host page before this control loads, and read only on the first request.
		/// </summary>
		public bool ShowDeleted
		{
			get
			{
				return showDeleted;
			}
			set
			{
				showDeleted = value;
			}
		}

		#region Event Handler
		private  void Page_Load(object sender, System.EventArgs e)
		{
			AdminSessionState objSessionState = new AdminSessionState();

			try 
			{
				Page.ClientScript.RegisterStartupScript(GetType(), "openWindow",
					Brilabex.Admin.Framework.Utility.createOpenWindowJavascript("CandidateDetails"), false);

				// A non-numeric Admin.PageSize setting throws here and ends up in the catch below,
				// leaving the grid unbound.
				browseCandidateDataGrid.PageSize = Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));				
				if(!IsPostBack)
				{
					if (showDeleted)
					{
						// Saved state is used once. Clearing the key makes the next first visit
						// fall back to the default sort.
						if (Session["SAVESTATEDELETEDCANDIDATE"] != null)
						{
							objSessionState = (AdminSessionState)Session["SAVESTATEDELETEDCANDIDATE"];
							objSessionState.RestoreUI(ref sSortExpression, ref filterExpression, 
								ref FilterColumnsList, ref FilterOperaterList, ref FilterStrTextBox);
							// The sort is carried in CANDIDATESORT because sSortExpression is a
							// field that starts empty on every request.
							Session["CANDIDATESORT"] = sSortExpression;
							Session["SORTBY"] = objSessionState.FilterValue;
							Session["SAVESTATEDELETEDCANDIDATE"] = null;
						}
							//Default sort expression for the candidate browse screen
						else
						{
							// An empty CANDIDATESORT lets BindGrid apply its "RegistrationDate
							// desc" default. SORTBY only feeds the label.
							Session["CANDIDATESORT"] = "";
							Session["SORTBY"] = "RegistrationDate desc";
						}
					}
					else
					{
                        //Restore Session State
                        if (Session["SAVESTATECANDIDATE"] != null)
                        {
                            objSessionState = (AdminSessionState)Session["SAVESTATECANDIDATE"];
                            objSessionState.RestoreUI(ref sSortExpression, ref filterExpression,
                                ref FilterColumnsList, ref FilterOperaterList, ref FilterStrTextBox);
                            Session["CANDIDATESORT"] = sSortExpression;
                            Session["SORTBY"] = objSessionState.FilterValue;
                            Session["SAVESTATEDELETEDCANDIDATE"] = null;
                            Session["SAVESTATECANDIDATE"] = null;
                        }
						//Default sort expression for the candidate browse screen
						else
						{
							Session["CANDIDATESORT"] = "";
							Session["SORTBY"] = "RegistrationDate desc";
						}				
					}

					// The page index is restored before binding so the saved page is the one
					// shown.
					objSessionState.RestoreGridPageNumber(ref browseCandidateDataGrid);
					BindGridFromDB();

					// Set after BindGridFromDB, which refills this list. setFilterEnableState then
					// disables the operator and text inputs.
					if (showDeleted)
					{
						FilterColumnsList.SelectedValue = "[isDeleted]";
					}
				}
				else
				{
					// Throws if the session no longer holds CANDIDATESORT, and the catch below
					// reports it. The filter is rebuilt from the posted inputs.
					sSortExpression = Session["CANDIDATESORT"].ToString();
					BuildFilterString();
				}	

				Show_SortBy();
				// This also runs on postbacks, with a freshly created AdminSessionState.
				objSessionState.RestoreGridPageNumber(ref browseCandidateDataGrid);
				setFilterEnableState();
				//Assign button enable state.
				if (browseCandidateDataGrid.Items.Count == 0)
				{
					((Button)Parent.FindControl("btnDelete")).Enabled = false;
				}
			}
			catch (Exception objException) 
			{
				// Adds the postback flag, sort and filter to the logged message and keeps the
				// original exception as the inner one.
				string strIsPostBack = (IsPostBack)?"true":"false";
				string msg = objException.Message + "\nIsPostBack=" + strIsPostBack + ", SortExpression=" + sSortExpression + 
					", FilterExpression=" + filterExpression;
				Exception exSpecific = new Exception(msg, objException);
				ErrorHandler.HandleError(exSpecific);
				return;
			}
		}

		/// <summary>
		/// Show the sorted column.
		/// </summary>
		private void Show_SortBy()
		{
			// SORTBY must be set before this runs; a null entry throws.
			lblSortBy.Text = Session["SORTBY"].ToString();
		}
			
        //Creates the data view to be bound to grid.
        private DataView CreateDataSource()
        {
            try
            {
                DataView ObjView1 = null;
                DataView ObjView2 = null;
                // Both views are loaded and cached on every database bind, so either mode can
                // later bind from session.
                Brilabex.Admin.Framework.DataClasses.Parameters.pr_GetCandidates p = new Brilabex.Admin.Framework.DataClasses.Parameters.pr_GetCandidates(true);
                Brilabex.Admin.Framework.DataClasses.StoredProcedures.pr_GetCandidates s = new Brilabex.Admin.Framework.DataClasses.StoredProcedures.pr_GetCandidates(true);
                p.SetUpConnection("");
                DataSet objDS = new DataSet();
                s.Execute(ref p, ref objDS);

                if (objDS != null)
                {
                    ObjView1 = new DataView(objDS.Tables[0]);
                    //Save it in session
                    Session["SESSIONKEY_BROWSECANDIDATEDATAVIEW"] = ObjView1;
                }
                // show deleted candidate list
                objDS = SciRec.DBUtils.CandidateDBUtil.BrowseDeletedCandidate();
                if (objDS != null)
                {
                    ObjView2 = new DataView(objDS.Tables[0]);
                    //Save it in session
                    Session["SESSIONKEY_BROWSEDELETEDCANDIDATEDATAVIEW"] = ObjView2;
                }
               
                // The returned view follows the parent's button caption.
                if (((Button)Parent.FindControl("btnDelete")).Text == "Submit Deletions")
                {
                    return ObjView1;
                }
                else
                {
                    return ObjView2;
                }
            }
            catch (Exception ex)
            {
                SciRec.CommonClasses.ErrorHandler.HandleError(ex);
                throw ex;
            }
        }
			
		//Binds the dataView to the grid.
		private  void BindGridFromDB()
		{
			try
			{
				DataView ObjView = CreateDataSource();	
				BindGrid(ObjView);
		
				// Fills the filter column list with bracketed names. For example, CandidateID
				// gives "[CandidateID]", the form BuildFilterString compares against.
				StringBuilder sbColumns = CreateColumns(browseCandidateDataGrid);
				string[] columnNames = sbColumns.ToString().Split(',');
				FilterColumnsList.DataSource = columnNames;
				FilterColumnsList.DataBind();
			}
			catch (Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
				throw ex;
			}
		}
		//Binds the session dataview to the grid.
		private void BindGridFromSession()
		{
			try 
			{
				DataView ObjView = null;
				object objSession = null;
			
				// the data view already saved in session
				if (((Button)Parent.FindControl("btnDelete")).Text == "Submit Deletions")
				{
					objSession = Session["SESSIONKEY_BROWSECANDIDATEDATAVIEW"];
				}
				else
				{
					objSession = Session["SESSIONKEY_BROWSEDELETEDCANDIDATEDATAVIEW"];
				}

				// With no cached view, for example after a submit cleared it, falls back to a
				// database load. That load also refills the column list.
				if (objSession == null) 
				{
					BindGridFromDB();
					return;
				}

				ObjView = (DataView)objSession;
				BindGrid(ObjView);
			}
			catch (Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
				throw ex;
			}
		}
			
			//Sets the DataView for grid.
		private void BindGrid(DataView dv) 
		{
			try 
			{
				if  (dv != null) 
				{
					//filter
					if (filterExpression.Length > 0)
					{
						// If the expression is rejected, the view keeps the RowFilter it already
						// had.
						try
						{
							dv.RowFilter = filterExpression;
						}
						catch { }
					}
					else
					{
						// Cleared explicitly so that a filter from an earlier bind of the same
						// view does not remain.
						dv.RowFilter = "";
					}

					//sort
					if (sSortExpression.Length > 0)
					{
						// The sort is also written to SORTBY so the label shows it.
						dv.Sort = sSortExpression;
						Session["SORTBY"] = sSortExpression;
						Show_SortBy();
					}
					else
					{
						dv.Sort = "RegistrationDate desc";	
					}
				
					//Attach data to the grid
					browseCandidateDataGrid.DataSource = dv;

					//Create Columns
					CreateColumns(browseCandidateDataGrid);
				
					// DataGrid throws when CurrentPageIndex is past the last page, for example
					// after a filter shrinks the rows. The retry binds page 0.
					try
					{
						browseCandidateDataGrid.DataBind();
					}
					catch
					{
						browseCandidateDataGrid.CurrentPageIndex = 0;
						browseCandidateDataGrid.DataBind();
					}

				}
				else 
				{
					return;
				}
			}
			catch (Exception exp)
			{
				// Errors here are logged and swallowed, and the grid is left as it was.
				SciRec.CommonClasses.ErrorHandler.HandleError(exp);
				return;
			}		
		}
		#endregion
			
			
		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{
			this.FilterButton.Click += new EventHandler(FilterButton_Click);
			this.browseCandidateDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler(browseCandidateDataGrid_PageIndexChanged);
			this.browseCandidateDataGrid.SelectedIndexChanged += new EventHandler(browseCandidateDataGrid_SelectedIndexChanged);
			this.Load += new EventHandler(Page_Load);
		}
	
		#endregion
	
		#region New Event Handler
			
		//Event handler for 'Filter Grid' button.
		private  void FilterButton_Click(object sender, EventArgs e)
		{
			// Choosing the isDeleted column does not filter; it redirects to the deleted list. The
			// redirect ends the response, so the return is not reached.
			string strColumnName = FilterColumnsList.SelectedItem.Text;
			if (strColumnName.IndexOf("isDeleted") >= 0)
			{
				Response.Redirect("BrowseCandidate.aspx?showDeleted=1");
				return;
			}
			
			// Resets to page 0 so a smaller result is not asked for a page it lacks.
			browseCandidateDataGrid.CurrentPageIndex = 0;
			BuildFilterString();

			// Filtering always switches back to the active-candidate view.
			if (((Button)Parent.FindControl("btnDelete")).Text != "Submit Deletions")
			{
				((Button)Parent.FindControl("btnDelete")).Text = "Submit Deletions";
			}
		
			BindGridFromSession();
			//Assign button enable state.
			if (browseCandidateDataGrid.Items.Count == 0)
			{
				((Button)Parent.FindControl("btnDelete")).Enabled = false;
			}
			else
			{
				((Button)Parent.FindControl("btnDelete")).Enabled = true;					
			}	
		}

		//Builds the Filter String based on selections made by the user.
		private void BuildFilterString()
		{
			try
			{

				// A filter is built only when neither list has the value "0" and the text is not
				// blank. Otherwise filterExpression keeps its value, which is empty on each new
				// request.
				if(FilterColumnsList.SelectedItem.Value != "0" && FilterOperaterList.SelectedItem.Value != "0" && FilterStrTextBox.Text.Trim() != string.Empty)
				{
					// Quotes are doubled for the DataView literal, so O'Neil becomes 'O''Neil'.
					// With the " Like " operator, ab gives "[Col] Like '%ab%'".
					string filterText = FilterStrTextBox.Text.Replace("'", "''");
					if(FilterOperaterList.SelectedItem.Value != " Like ")
						filterExpression = FilterColumnsList.SelectedItem.Value + FilterOperaterList.SelectedItem.Value + "'" + filterText + "'";
					else
						filterExpression = FilterColumnsList.SelectedItem.Value + FilterOperaterList.SelectedItem.Value + "'%" + filterText + "%'";

					//Handling numeric values filters
					if(FilterColumnsList.SelectedItem.Value== "[CandidateID]" || FilterColumnsList.SelectedItem.Value == "[JobID]" || FilterColumnsList.SelectedItem.Value == "[Status]")
					{
						// Numeric text drops the quotes. With operator "=", 42 gives "[JobID]=42".
						// Non-numeric text keeps the quoted form built above.
						if (GeneralUtil.IsNumeric(FilterStrTextBox.Text))
							filterExpression = FilterColumnsList.SelectedItem.Value + FilterOperaterList.SelectedItem.Value + FilterStrTextBox.Text;
					}

					//Handling Date values filters
					if(FilterColumnsList.SelectedItem.Value=="[RegistrationDate]" || FilterColumnsList.SelectedItem.Value=="[AppliedDate]")
					{
						if(Brilabex.Admin.Framework.Utility.IsDate(FilterStrTextBox.Text))
							filterExpression = FilterColumnsList.SelectedItem.Value + FilterOperaterList.SelectedItem.Value + "'" + FilterStrTextBox.Text + "'";
					}
				}
			}
			catch(Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
				throw ex;
			}
		}
			
		//Sorts the datagrid
		protected  void Sort_Grid(Object sender, DataGridSortCommandEventArgs e) 
		{
			// An empty sort expression is ignored. Storing the sort in CANDIDATESORT lets later
			// postbacks reuse it.
			if (e.SortExpression.Length>0) 
			{
				Session["CANDIDATESORT"] = e.SortExpression; 
				sSortExpression = e.SortExpression;
				browseCandidateDataGrid.CurrentPageIndex = 0;
			
				//Bind grid
				BindGridFromSession();
			}
		
		}
		#endregion
		//Adds columns to the grid.
		public StringBuilder CreateColumns(DataGrid dataGrid) 
		{
			// Returns null when the grid's source is not set. Otherwise returns bracketed names
			// joined by commas, such as "[CandidateID],[JobID]".
			try
			{
				StringBuilder sbColumns = new StringBuilder();
			
				//Get the datasource and verify
				DataView dv = (DataView) dataGrid.DataSource;
				if (dv == null) 
				{
					return null;
				}
			
				//Save the column names
				foreach (DataColumn column in dv.Table.Columns) 
				{
					if (sbColumns.Length != 0) 
					{
						sbColumns.Append(",");
					}
					sbColumns.AppendFormat("[{0}]",column.ColumnName);
				}
				return sbColumns;
			}
			catch (Exception ex) 
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
				throw ex;
			}
		}
			


			

		#region CONTRON EVENT HANDLES
			
		//Handles Page index changes
		private  void browseCandidateDataGrid_PageIndexChanged(Object source, DataGridPageChangedEventArgs e) 
		{
			// Rebinds from the cached view, so paging does not query the database.
			browseCandidateDataGrid.CurrentPageIndex = e.NewPageIndex;
			BindGridFromSession();
		}
		
		#endregion


		public void PositionSummary(object source, EventArgs e)
		{
			// The clicked link's CommandArgument is passed unchanged in the query string.
			LinkButton HyperLink1 = (LinkButton) source;		
			string PositionSid = HyperLink1.CommandArgument;
			
			Response.Redirect(Request.ApplicationPath + "/Job/JobSummary2.aspx?positionSid=" + PositionSid);
		}

		public void ResumeSummary(object source, EventArgs e)
		{
			LinkButton HyperLink1 = (LinkButton) source;		
			string ResumeSid = HyperLink1.CommandArgument;
			
			Response.Redirect(Request.ApplicationPath + "/Candidate/CandidateSummary.aspx?canSid=" + ResumeSid);
		}
		
		/// <summary>
		/// Compares each visible row's checkbox with isDeleted in the cached view and records
		/// CandidateID mapped to the checked state for rows that differ. The map is keyed by
		/// candidate only, so the first differing row wins. On any error, such as a missing cached
		/// view, the error is logged and false is returned.
		/// </summary>
		public bool DeleteSelected(ref Hashtable colDeleteCandidates)
		{
            int i = 0;
            int CandidateID = 0;
            int JobID = 0;
            try
			{
                DataView dvSource = null;
                if (((Button)Parent.FindControl("btnDelete")).Text == "Submit Deletions")
                {
                    dvSource = (DataView)Session["SESSIONKEY_BROWSECANDIDATEDATAVIEW"];
                }
                else
                {
                    dvSource = (DataView)Session["SESSIONKEY_BROWSEDELETEDCANDIDATEDATAVIEW"];
                }

				// get current records only
                DataView dv = new DataView(dvSource.Table, "", "CandidateID, JobID", DataViewRowState.CurrentRows);
				
				for(i = 0; i < browseCandidateDataGrid.Items.Count; i ++)
				{
                    DataGridItem objItem = browseCandidateDataGrid.Items[i];
                    Label objCandidateID = (Label)objItem.FindControl("candidateID");
                    Label objJobID = (Label)objItem.FindControl("JobID");
					CheckBox cbisDelete = (CheckBox) objItem.FindControl("isDeleted");

                    if (objCandidateID.Text.Length > 0 && GeneralUtil.IsNumeric(objCandidateID.Text))
						CandidateID = Convert.ToInt32(objCandidateID.Text);
					else
						CandidateID = 0;

                    if (objJobID.Text.Length > 0 && GeneralUtil.IsNumeric(objJobID.Text))
                        JobID = Convert.ToInt32(objJobID.Text);
                    else
                        JobID = 0;
					//Get the entry
					DataRowView[] dataRows = dv.FindRows(new object[] { CandidateID, JobID });
					
					if (dataRows.Length > 0)
					{
						//Check if the row is in modified state

						foreach(DataRowView drv in dataRows)
						{

							// A DBNull isDeleted throws here, which makes the method return false.
							bool isDelete = Convert.ToBoolean(drv["isDeleted"]);

							if (cbisDelete.Checked != isDelete)
							{
								//If the key does not exists in the List, just insert the Row
								if (colDeleteCandidates.ContainsKey(CandidateID) == false)
								{
									colDeleteCandidates.Add(CandidateID, cbisDelete.Checked);
								}
							}
						}
					}
				}

				// Save the session state value
				AdminSessionState objSaveState = new AdminSessionState(
					browseCandidateDataGrid.CurrentPageIndex, lblSortBy.Text, filterExpression,
				FilterColumnsList.SelectedIndex, FilterOperaterList.SelectedIndex, FilterStrTextBox.Text);
				// Read back by Page_Load on the next first request.
				Session["SAVESTATECANDIDATE"] = objSaveState;
				return true;
			}
			catch (Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
				return false;
			}
		}
		//Event handles grid item click
		private void browseCandidateDataGrid_SelectedIndexChanged(object sender, EventArgs e)
		{			 
					 
		}
		private void setFilterEnableState() 
		{
			// The isDeleted column switches lists rather than filtering, so the operator and text
			// are reset and disabled.
			if (FilterColumnsList.SelectedItem.Text.IndexOf("isDeleted") >= 0) 
			{
				FilterOperaterList.Enabled = false;
				FilterStrTextBox.Enabled = false;
				FilterOperaterList.SelectedIndex = 0;
				FilterStrTextBox.Text = "";
			} 
			else 
			{
				FilterOperaterList.Enabled = true;
				FilterStrTextBox.Enabled = true;
			}
		}

		private void FilterColumnsList_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
	}	
	
}
