/*
 * Shows an admin grid of candidate records that can be filtered, sorted, paged and marked deleted
 * or restored. The first request loads the rows from CandidateDAL into a DataView cached in
 * session, and later postbacks rebind from that cached view, so paging and sorting do not go back
 * to the database. The current sort and filter live in sSortExpression and filterExpression, which
 * Page_Load rebuilds on each postback from session and the filter controls before any event
 * handler rebinds the grid. DeleteSelected collects check-box changes against the cached view and
 * saves the grid's paging, filter and sort state in session, and the next first load of the main
 * view restores it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.WebSchedule;

using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Framework;
using Brilabex.Admin.Framework.AbstractClasses;

using Priremex.SciRec.DataAccess.MainDAL;
using SciRec.CommonClasses;

using SciRec.DBUtils;

using System.Data.SqlClient;

namespace Admin 
{
	/// <summary>
	/// Summary description for CandidateInfo.
	/// </summary>
	public class CandidateInfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label BrowseLable;
		protected System.Web.UI.WebControls.DropDownList FilterColumnsList;
		protected System.Web.UI.WebControls.TextBox FilterStrTextBox;
		protected System.Web.UI.WebControls.Button FilterButton;
		protected System.Web.UI.WebControls.DropDownList FilterOperaterList;
		protected System.Web.UI.WebControls.ImageButton ModifyImageButton;
		protected System.Web.UI.WebControls.ImageButton DeleteImageButton;
		protected Brilabex.Admin.Framework.AbstractClasses.Abstract_Company company;	
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Admin.Controls.Header Header1;
		protected Admin.Controls.Navigator menu;
		protected Infragistics.WebUI.WebSchedule.WebDateChooser DateFrom;
		protected Infragistics.WebUI.WebSchedule.WebDateChooser DateTo;
		protected System.Web.UI.WebControls.Button btnExport;
		protected System.Web.UI.WebControls.Label lblSortBy;
		protected System.Web.UI.WebControls.DataGrid browseCandidateDataGrid;

		protected Admin.Controls.Footer Footer1;
		/// <summary>
		/// Sort applied by BindGrid; when empty, BindGrid sorts by createDate descending.
		/// </summary>
		private string sSortExpression = string.Empty;		
		/// <summary>
		/// RowFilter text built by BuildFilterString; when empty, BindGrid clears the view's
		/// filter.
		/// </summary>
		private string filterExpression = string.Empty;
		private bool showDeleted = false;
	
		/// <summary>
		/// Chooses which saved state and which defaults the first load uses; Page_Load reads it, so
		/// it has to be set before the Load event runs.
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

		/// <summary>
		/// Runs on every request. Non-senior admins get a reduced menu file chosen by AdminUserType
		/// 0 or 2; any other type keeps the default menu.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//Put user code to initialize the page here
			if(Convert.ToString(Session["SeniorAdmin"])=="false")
			{
				if(Convert.ToString(Session["AdminUserType"])=="0")
				{
					menu.SourceFile = "~/Controls/NavigatorMenuLite.xml"; 
				}
				if(Convert.ToString(Session["AdminUserType"])=="2")
				{
					menu.SourceFile = "~/Controls/NavigatorMenuSales.xml"; 
				}
			}

            // Starts as an empty state object. It is replaced only when a first load finds a saved
            // state in session, and its page number is then applied to the grid.
            SciRec.CommonClasses.AdminSessionState currentSessionObject = new SciRec.CommonClasses.AdminSessionState();

            try
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "openWindow", Brilabex.Admin.Framework.Utility.createOpenWindowJavascript("CandidateDetails"), false);

                // The page size is read from the Admin.PageSize setting on every request, so the
                // setting must be a number that fits in a short.
                this.browseCandidateDataGrid.PageSize = Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));

                if (!this.IsPostBack)
                {
                    // On a first load, a saved state is restored once and then cleared, so a later
                    // fresh visit starts from the defaults. Without a saved state, the sort is
                    // emptied and SORTBY falls back to the newest registrations first.
                    if (showDeleted) // show deleted record
                    {
                        if (Session["SAVESTATEDELETEDCANDIDATE"] != null)
                        {
                            currentSessionObject = (AdminSessionState)Session["SAVESTATEDELETEDCANDIDATE"];
                            currentSessionObject.RestoreUI(ref sSortExpression, ref filterExpression, ref FilterColumnsList, ref FilterOperaterList, ref FilterStrTextBox);
                            Session["CANDIDATESORT"] = sSortExpression;
                            Session["SORTBY"] = currentSessionObject.FilterValue;
                            Session["SAVESTATEDELETEDCANDIDATE"] = null;
                        }
                        else
                        {
                            Session["CANDIDATESORT"] = "";
                            Session["SORTBY"] = "RegistrationDate desc";
                        }
                    }
                    else    // show display record
                    {
                        if (Session["SAVESTATECANDIDATE"] != null)
                        {
                            currentSessionObject = (AdminSessionState)Session["SAVESTATECANDIDATE"];
                            currentSessionObject.RestoreUI(ref sSortExpression, ref filterExpression, ref FilterColumnsList, ref FilterOperaterList, ref FilterStrTextBox);
                            Session["CANDIDATESORT"] = sSortExpression;
                            Session["SORTBY"] = currentSessionObject.FilterValue;
                            Session["SAVESTATEDELETEDCANDIDATE"] = null;
                            // Both saved states are cleared here, so returning to either view
                            // after this starts fresh.
                            Session["SAVESTATECANDIDATE"] = null;
                        }
                        else
                        {
                            Session["CANDIDATESORT"] = "";
                            Session["SORTBY"] = "RegistrationDate desc";
                        }
                    }
                    // Applies the restored page index before binding, so the grid opens on the
                    // saved page; BindGrid drops back to page 0 if that page no longer exists.
                    currentSessionObject.RestoreGridPageNumber(ref this.browseCandidateDataGrid);
                    BindGridFromDB();

                    // Selecting the isDeleted entry only after the column list is bound makes
                    // setFilterEnableState below disable the operator and text boxes.
                    if (showDeleted)//when page show deleted record.
                        FilterColumnsList.SelectedValue = "[isDeleted]";
                }
                else // is postback
                {
                    //get the session value
                    sSortExpression = Session["CANDIDATESORT"].ToString();
                    // On postback the sort comes back from session, which every first load sets,
                    // and the filter is rebuilt from the controls. Handlers that run after Load
                    // therefore bind with the current criteria.
                    BuildFilterString();
                }

                Show_SortBy();

                //set the page number
                currentSessionObject.RestoreGridPageNumber(ref this.browseCandidateDataGrid);

                // Runs after binding so it sees the filter column that a first load may have just
                // selected.
                setFilterEnableState();
            }
            catch (Exception pexp)
            {
                // Wraps the error with the postback flag, sort and filter values, so the handler
                // records the page state that led to it.
                string msg;
                string strIsPostBack = IsPostBack ? "true" : "false";
                msg = pexp.Message + "\nIsPostBack=" + strIsPostBack + ", SortExpression=" + sSortExpression + ", FilterExpression=" + filterExpression;
                Exception newexp = new Exception(msg, pexp);
                ErrorHandler.HandleError(newexp);
            }
		}

		/// <summary>
		/// Sets a fixed label text; DeleteSelected later saves this label text into the session
		/// state.
		/// </summary>
		private void Show_SortBy()
		{
			lblSortBy.Text = "createTime desc";			
		}

		/// <summary>
		/// Fetches all candidate rows and wraps the first table in a DataView cached in session. It
		/// returns null when the data set is null, and BindGrid then binds nothing.
		/// </summary>
		private DataView CreateDataSource()
		{
			try
			{	
				DataView dataview = null;
                DataSet dataSet = new DataSet();

                CandidateDAL wrapper = new CandidateDAL();
                
                //get All data.
                dataSet = wrapper.GetPerCandidates();

                if (dataSet != null)
                {

                    //create dataView
                    dataview = new DataView(dataSet.Tables[0]);
                    //save object in session for future using
                    Session["SESSIONKEY_BROWSECANDIDATEDATAVIEW"] = dataview;
                }
                return dataview;
			}
			catch(Exception ex) 
			{	
				ErrorHandler.HandleError(ex);
				throw ex;
			}
		}

		/// <summary>
		/// Fill all data to Grid from DB by call StoreProcudure 
		/// </summary>
		private void BindGridFromDB() 
		{ 
			try
			{
				// Create the source of the data view.
				DataView dataView = CreateDataSource();

				// Bind the grid.
				BindGrid(dataView);

				// Create filter columns list.
				StringBuilder colList    = CreateColumns(this.browseCandidateDataGrid);
				// After binding, the filter column list is filled from the view's column names in
				// the bracketed form CreateColumns makes, such as [CandidateID]. A chosen item's
				// value can then go straight into a RowFilter.
				string[] cols = colList.ToString().Split(',');

				// Populate the Filter column list and bind it.
				this.FilterColumnsList.DataSource = cols;
				this.FilterColumnsList.DataBind(); 
			}
			catch (Exception exp) 
			{ 
				ErrorHandler.HandleError(exp);
				throw exp;
			}
		}

        /// <summary>
        /// This function binds grid from session instead of DB/XmlFile
        /// </summary>
        private void BindGridFromSession()
        {
            try
            {
                DataView dv = null;

                object dataViewObj = null;
                // When the page sits under a parent holding a btnDelete button, the button's
                // caption picks the cache: Submit Deletions means the main candidate view, and any
                // other caption means the deleted-candidate view. A missing cache falls back to a
                // database load, which also refills the main cache.
                if (this.Parent != null)
                {
                    if (((Button)this.Parent.FindControl("btnDelete")).Text == "Submit Deletions")
                        {
                            dataViewObj = Session["SESSIONKEY_BROWSECANDIDATEDATAVIEW"];
                        }
                        else
                        {
                            dataViewObj = Session["SESSIONKEY_BROWSEDELETEDCANDIDATEDATAVIEW"];
                        }

                        if (dataViewObj == null)
                        {
                            BindGridFromDB();
                        }
                        else
                        {
                            dv = (DataView)dataViewObj;
                            BindGrid(dv);
                        }
                }
                else
                {
                    dataViewObj = Session["SESSIONKEY_BROWSECANDIDATEDATAVIEW"];

                    if (dataViewObj == null)
                    {
                        BindGridFromDB();
                    }
                    else
                    {
                        dv = (DataView)dataViewObj;
                        BindGrid(dv);
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
                throw exp;
            }
        }
        /// <summary>
        /// Description:
        ///		Binds the defined columns and the datable to the DataGrid.
        /// </summary>
        private void BindGrid(DataView dv)
        {
            try
            {
                if (dv != null)
                {
                    // An expression that DataView rejects is ignored, so the view keeps the filter
                    // it already had instead of failing the bind.
                    if (this.filterExpression.Length > 0)
                    {
                        try // if can't not apply filter, then reset the selceted index to zero.
                        {
                            dv.RowFilter = filterExpression;
                        }
                        catch
                        {//do nothing
                        }
                    }
                    else
                    {
                        // With no filter text, the view's filter is cleared so a filter set on it
                        // before does not carry over.
                        dv.RowFilter = "";
                    }

                    // The grid uses the stored sort expression, or newest first when none is
                    // stored.
                    dv.Sort = sSortExpression.Length > 0 ? sSortExpression : "createDate desc";

                    // Convert the object to a datable.
                    this.browseCandidateDataGrid.DataSource = dv;
                    CreateColumns(this.browseCandidateDataGrid);

                    // Bind the grid again.
                    try
                    {
                        this.browseCandidateDataGrid.DataBind();
                    }
                    catch
                    {
                        // Binding throws when CurrentPageIndex is past the last page, for example
                        // page 4 after a filter leaves one page of rows. Retrying at page 0 shows
                        // the first page instead.
                        this.browseCandidateDataGrid.CurrentPageIndex = 0;
                        this.browseCandidateDataGrid.DataBind();
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors here are reported but not rethrown, unlike the other binding methods, so
                // the page still renders.
                ErrorHandler.HandleError(exp);
            }
        } 

        #region Web Form Designer generated code

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>

        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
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
            this.browseCandidateDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.browseCandidateDataGrid_PageIndexChanged);
            this.browseCandidateDataGrid.SelectedIndexChanged += new System.EventHandler(this.browseCandidateDataGrid_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Choosing the isDeleted column redirects to the deleted-records view instead of
        /// filtering, and the return stops the rest of the handler.
        /// </summary>
        private void FilterButton_Click(object sender, System.EventArgs e)
        {
            string colName = FilterColumnsList.SelectedItem.Text;
            if (colName.IndexOf("isDeleted") >= 0)
            {
                Response.Redirect("BrowseCandidate.aspx?showDeleted=1");
                return;
            }
            // Filtering restarts at page 0 because the old page number may exceed the filtered
            // page count.
            this.browseCandidateDataGrid.CurrentPageIndex = 0;

            BuildFilterString();

            // Setting the parent's caption to Submit Deletions makes BindGridFromSession and
            // DeleteSelected use the main candidate view.
            if (this.Parent != null && ((Button)this.Parent.FindControl("btnDelete")).Text != "Submit Deletions")
            {
                ((Button)this.Parent.FindControl("btnDelete")).Text = "Submit Deletions";

            }

            BindGridFromSession();

            // Items holds only the rows of the current page, so the button is disabled when the
            // filtered view shows no rows on page 0.
            if (this.Parent != null)
            {
                // Disable the save button if no candidate shows in the list
                if (browseCandidateDataGrid.Items.Count == 0)
                {
                    ((Button)this.Parent.FindControl("btnDelete")).Enabled = false;
                }
                else
                {
                    ((Button)this.Parent.FindControl("btnDelete")).Enabled = true;
                }
            }

        }
        /// <summary>
        /// Builds a filter only when a column, an operator and non-blank text are all chosen.
        /// Otherwise filterExpression keeps its previous value, which on a postback is the empty
        /// default.
        /// </summary>
        private void BuildFilterString()
        {
            try
            {
                if (this.FilterColumnsList.SelectedItem.Value != "0" && FilterOperaterList.SelectedItem.Value != "0" && this.FilterStrTextBox.Text.Trim() != string.Empty)
                {
                    // Single quotes are doubled for the RowFilter string literal. With an =
                    // operator, O'Neil on column [Name] gives [Name]='O''Neil'.
                    string filterText = this.FilterStrTextBox.Text.Replace("'", "''");

                    // The Like operator wraps the text in % wildcards, so ab on column [Name]
                    // gives [Name] Like '%ab%'.
                    if (FilterOperaterList.SelectedItem.Value != " Like ")
                        filterExpression = new StringBuilder().Append(this.FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append("'").Append(filterText).Append("'").ToString();
                    else
                        filterExpression = new StringBuilder().Append(this.FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append("'%").Append(filterText).Append("%'").ToString();

                    // For these three columns, numeric text replaces the quoted form with a bare
                    // number, for example [JobID]=42, so the comparison is numeric. Non-numeric
                    // text keeps the quoted form.
                    if (this.FilterColumnsList.SelectedItem.Value == "[CandidateID]" ||
                       this.FilterColumnsList.SelectedItem.Value == "[JobID]" ||
                       this.FilterColumnsList.SelectedItem.Value == "[Status]")
                    {
                        if (GeneralUtil.IsNumeric(this.FilterStrTextBox.Text))
                            filterExpression = new StringBuilder().Append(this.FilterColumnsList.SelectedItem.Value).Append(this.FilterOperaterList.SelectedItem.Value).Append(this.FilterStrTextBox.Text).ToString();
                    }

                    if (this.FilterColumnsList.SelectedItem.Value == "[RegistrationDate]" ||
                        this.FilterColumnsList.SelectedItem.Value == "[AppliedDate]")
                    {
                        if (Utility.IsDate(this.FilterStrTextBox.Text))
                            filterExpression = new StringBuilder().Append(this.FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append("'").Append(filterText).Append("'").ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorHandler.HandleError(exp);
                throw exp;
            }
        }

        /// <summary>
        ///	Description: 
        ///		Handles the DataGrids SortCommand event

        ///	Param: 
        ///		Source (IN)		- The object that triggered this event
        ///		e (IN)			- Sort Event Arguments. The e.SortExpression must contain the column to sort. 
        /// </summary>
		
        protected void Sort_Grid(object sender, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // An empty sort expression is ignored. The new sort is kept in session so the next
            // postback's Page_Load restores it, and paging restarts at page 0 because the row
            // order has changed.
            if (e.SortExpression.Length > 0)
            {
                Session["CANDIDATESORT"] = e.SortExpression;
                sSortExpression = e.SortExpression;

                this.browseCandidateDataGrid.CurrentPageIndex = 0;
                BindGridFromSession();
            }
        }

        /// <summary>
        /// Builds a comma-separated list of the bound column names.
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <returns></returns>
        public StringBuilder CreateColumns(System.Web.UI.WebControls.DataGrid dataGrid)
        {
            // Reads every column of the bound DataView's table, not only the grid's visible
            // columns, and joins them as [Name1],[Name2]. It returns null when no DataView is
            // bound yet. The brackets let a value serve as a RowFilter column name even if the
            // name contains spaces.
            try
            {
                System.Text.StringBuilder csvContent = new StringBuilder();

                DataView drv = (DataView)dataGrid.DataSource;
                if (drv == null) return null;
                foreach (DataColumn dcol in drv.Table.Columns)
                {
                     if(csvContent.Length !=0)
                     {
                         csvContent.Append(",");
                     }
                     csvContent.AppendFormat("[{0}]",dcol.ColumnName);
                }
                return csvContent;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleError(ex);
                throw ex;
            }
        }
		


				
		/// <summary>
		///	Description: 
		///		Handles the DataGrids PageIndexChanged event
		///	
		///	Param: 
		///		Source (IN)		- The object that triggered this event
		///		e (IN)			- Page Changed Event Arguments. The e.NewPageIndex contains new index
		/// </summary>
		private void browseCandidateDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Sets the new page and rebinds from the session cache, so paging does not reload from
			// the database.
			this.browseCandidateDataGrid.CurrentPageIndex = e.NewPageIndex;
			
            BindGridFromSession();
		}

		public void PositionSummary(object source, System.EventArgs e)
		{
			LinkButton button = (LinkButton)source; 
			// The link's CommandArgument goes into the query string unchanged as the position id.
			string sid = button.CommandArgument ;
			Response.Redirect(Request.ApplicationPath + "/Job/JobSummary2.aspx?positionSid=" + sid) ;
		}

		public void ResumeSummary(object source, System.EventArgs e)
		{
			LinkButton button = (LinkButton)source; 
			// The link's CommandArgument goes into the query string unchanged as the candidate id.
			string sid = button.CommandArgument ;
			Response.Redirect(Request.ApplicationPath + "/Candidate/CandidateSummary.aspx?canSid=" + sid);
		}

        /// <summary>
        /// Compares each visible row's isDeleted check box with the stored isDeleted value and
        /// records each change in colDeleteCandidates as candidate ID mapped to the new checked
        /// state. It returns false after reporting any error, such as a missing cached view.
        /// </summary>
        public bool DeleteSelected( ref Hashtable colDeleteCandidates)
		{
            int index = 0;
            int candidateID = 0;
            int jobPositionID = 0;

			try{
                
                DataView dataView = null;
                // With no parent, or with the parent's button reading Submit Deletions, the main
                // candidate view is compared; otherwise the deleted-candidate view is used.
                if (this.Parent == null || ((Button)this.Parent.FindControl("btnDelete")).Text == "Submit Deletions")
                {
                    dataView = (DataView)Session["SESSIONKEY_BROWSECANDIDATEDATAVIEW"];
                }
                else
                {
                    dataView = (DataView)Session["SESSIONKEY_BROWSEDELETEDCANDIDATEDATAVIEW"];
                }
                

                // ************** Create a dataview instance to compare
                DataView dataViewTemp = new DataView(dataView.Table, "", "CandidateID, JobID", DataViewRowState.CurrentRows);

                for (index = 0; index < this.browseCandidateDataGrid.Items.Count; index++)
                {
                    DataGridItem currentItem = this.browseCandidateDataGrid.Items[index];
                    Label labelCandidateID = (Label)currentItem.FindControl("candidateID");
                    Label labelJobID = (Label)currentItem.FindControl("JobID");
                    CheckBox checkbox = (CheckBox)currentItem.FindControl("isDeleted");
 
                    // A blank or non-numeric label becomes 0, which only matches a row whose key
                    // is 0.
                    if (labelCandidateID.Text.Length > 0 && GeneralUtil.IsNumeric(labelCandidateID.Text))
                        candidateID = Convert.ToInt32(labelCandidateID.Text);
                    else
                        candidateID = 0;

                    if (labelJobID.Text.Length > 0 && GeneralUtil.IsNumeric(labelJobID.Text))
                        jobPositionID = Convert.ToInt32(labelJobID.Text);
                    else
                        jobPositionID = 0;

                    // Looks up rows by the pair of IDs, for example candidate 17 on job 5. If its
                    // stored isDeleted is false and the box is ticked, 17 is mapped to true.
                    DataRowView[] drvs = dataViewTemp.FindRows(new object[] { candidateID, jobPositionID });
                    if (drvs.Length > 0)
                    {
                        foreach (DataRowView drv in drvs)
                        {
                            bool isDeletedForOrig = Convert.ToBoolean(drv["isDeleted"]);

                            if (checkbox.Checked != isDeletedForOrig)
                            {
                                // Only the first change per candidate is kept, so a candidate
                                // listed under several jobs gets the value from its first changed
                                // row on this page.
                                if (!colDeleteCandidates.ContainsKey(candidateID))
                                {
                                    colDeleteCandidates.Add(candidateID, checkbox.Checked);
                                }
                            }
                        }
                    }
                }

                AdminSessionState currentdata;
                // Saves the page index, sort label text, filter and the filter controls'
                // selections for Page_Load to restore on the next first load of the main view.
                currentdata = new AdminSessionState(this.browseCandidateDataGrid.CurrentPageIndex, this.lblSortBy.Text, this.filterExpression, this.FilterColumnsList.SelectedIndex, FilterOperaterList.SelectedIndex, FilterStrTextBox.Text);
                Session["SAVESTATECANDIDATE"] = currentdata;
                return true;
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
				return false;
			}		
		}

		private void browseCandidateDataGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{		
		}

		/// <summary>
		/// Matches on the list item's text, so any column whose name contains isDeleted disables
		/// the operator and text boxes and clears them. Choosing another column enables them again.
		/// </summary>
		private void setFilterEnableState() 
		{
			//this section is used to control filter state.Filter text box,operator
			//should be disabled when filter drop down is set for display xxxx deleted record.
			if(FilterColumnsList.SelectedItem.Text.IndexOf("isDeleted") >=0)//show deleted resume.
			{
				FilterOperaterList.Enabled = false;
				FilterStrTextBox.Enabled = false;
				FilterOperaterList.SelectedIndex = 0;
				FilterStrTextBox.Text ="";
			}
			else
			{
				FilterOperaterList.Enabled = true;
				FilterStrTextBox.Enabled = true;
			}
		}


		private void FilterColumnsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
                   
		}

        /// <summary>
        /// Ignores first loads and items with no data row, such as the header. The accept button's
        /// CommandArgument holds backtick-separated values whose first part is the candidate ID.
        /// When that part is not numeric, -1 is passed on together with the remarks text.
        /// </summary>
        protected void Item_Click(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (!this.IsPostBack || e.Item.DataSetIndex < 0)
            {
                return;
            }
            int candidateID = -1;
            string commandArgument = ((Button)e.Item.FindControl("btnAccept")).CommandArgument;

            string[] commandArguments = commandArgument.Split('`');
            string candidateIdString = commandArguments[0];

            if (candidateIdString != null && candidateIdString.Length > 0 && GeneralUtil.IsNumeric(candidateIdString))
            {
                candidateID = Convert.ToInt32(candidateIdString);
            }


            CandidateDBUtil.UpdateCandidateRemarks(candidateID, ((TextBox)e.Item.FindControl("txtRemarks")).Text);     
            
  
        }
	}
}
