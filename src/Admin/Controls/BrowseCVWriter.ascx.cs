/*
 * Lists candidates in a paged, sortable, filterable grid, switching between a purchased-candidates
 * view and a deleted-candidates view by the caption of the parent's btnDelete button. On first
 * load it restores saved sort, filter and page state from session, or falls back to
 * RegistrationDate descending. It then loads both views from the database into session and binds
 * the grid. On postbacks it rebuilds the filter from the filter controls, and the sort, page and
 * filter handlers rebind from the session-cached views through BindGridFromSession. DeleteSelected
 * collects checkbox changes and saves the UI state to session so the next first load can restore
 * it.
 */
namespace Admin.Controls
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web.UI.WebControls;
	using System.Text;
	using System.Web.Security;
	using System.Collections;

	using SciRec.CommonClasses;
	using SciRec.DBUtils;
	using Brilabex.Admin.Framework.DataClasses.StoredProcedures;
	using Brilabex.Admin.Framework;
	using Brilabex.Admin.Framework.AbstractClasses;
	using Infragistics.WebUI.UltraWebTab;
	using Priremex.SciRec.DataAccess;
	using System.Xml.XPath;

	/// <summary>
	///		Summary description for BrowseCVWriter.
	///		Browse Candidates
	/// </summary>
	public class BrowseCVWriter : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label BrowseLable;
		protected System.Web.UI.WebControls.DropDownList FilterColumnsList;
		protected System.Web.UI.WebControls.TextBox FilterStrTextBox;
		protected System.Web.UI.WebControls.Button FilterButton;
		protected System.Web.UI.WebControls.DropDownList FilterOperaterList;
		protected System.Web.UI.WebControls.ImageButton ModifyImageButton;
		protected System.Web.UI.WebControls.ImageButton DeleteImageButton;

		protected System.Web.UI.WebControls.DataGrid browseCandidateDataGrid;
		protected Abstract_Company company;
		protected System.Web.UI.WebControls.Label lblSortBy;


		/// <summary>
		/// DataView sort expression. When it is empty, BindGrid sorts by "RegistrationDate desc";
		/// it is mirrored in Session["CANDIDATESORT"] so postbacks can restore it.
		/// </summary>
		private string sSortExpression = string.Empty;
		/// <summary>
		/// DataView RowFilter text built by BuildFilterString; empty clears the filter. It is not
		/// kept in session but rebuilt from the filter controls on each postback.
		/// </summary>
		private string filterExpression = string.Empty;

		/// <summary>
		/// Chooses which saved-state session key Page_Load restores and makes [isDeleted] the
		/// default filter column, so the host must set ShowDeleted before Load runs.
		/// </summary>
		private bool showDeleted = false;

		#region "SessionKey"
	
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

		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			AdminSessionState AdminState= new AdminSessionState();
			
			try
			{
				
				Page.ClientScript.RegisterStartupScript(GetType(), "openWindow", Utility.createOpenWindowJavascript("CandidateDetails"),false);
				// Convert.ToInt16 throws if the "Admin.PageSize" setting is missing or not
				// numeric; the catch below reports it with the page context.
				browseCandidateDataGrid.PageSize=Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));
				
				if(!IsPostBack)
				{
					// Each view has its own saved-state key, and a saved state is set to null
					// after restoring so it applies only once.
					if (showDeleted) 
					{
						if(Session["SAVESTATEDELETEDCANDIDATE"]!=null)
						{ 
							
							AdminState = (AdminSessionState)Session["SAVESTATEDELETEDCANDIDATE"]  ;
							// RestoreUI writes the sort, the filter and the filter control
							// selections back through the ref arguments; SORTBY then takes the
							// saved FilterValue, which Show_SortBy displays.
							AdminState.RestoreUI(ref sSortExpression,ref filterExpression,ref FilterColumnsList, ref FilterOperaterList,ref FilterStrTextBox);
							Session["CANDIDATESORT"]=sSortExpression;
							Session["SORTBY"]=AdminState.FilterValue;
				
							Session["SAVESTATEDELETEDCANDIDATE"]=null;
						}
						else
						{
							Session["CANDIDATESORT"]="";
							Session["SORTBY"]="RegistrationDate desc";
				
						}
					}
					else
					{
						if(Session["SAVESTATECANDIDATE"]!=null)
						{ 
							
							AdminState = (AdminSessionState)Session["SAVESTATECANDIDATE"]  ;
							AdminState.RestoreUI(ref sSortExpression,ref filterExpression,ref FilterColumnsList, ref FilterOperaterList,ref FilterStrTextBox);
							Session["CANDIDATESORT"]=sSortExpression;
							Session["SORTBY"]=AdminState.FilterValue;
							// Restoring the purchased view also drops any deleted-view state, so
							// that older state is not restored on a later visit.
							Session["SAVESTATEDELETEDCANDIDATE"]=null;
							Session["SAVESTATECANDIDATE"]=null;
						}
						else
						{
							Session["CANDIDATESORT"]="";
							Session["SORTBY"]="RegistrationDate desc";
				
						}
					}
					// Without saved state, AdminState is the default instance created above. The
					// page is restored before binding so the first DataBind shows it, and BindGrid
					// falls back to page 0 if that page no longer exists.
					AdminState.RestoreGridPageNumber(ref browseCandidateDataGrid);
					BindGridFromDB();
					// set default values
					if (showDeleted) FilterColumnsList.SelectedValue="[isDeleted]";
	
				}
				else
				{
					// Every first-load branch above sets CANDIDATESORT. The grid is not rebound
					// here; the sort, page and filter handlers that run after Load do that.
					sSortExpression = Session["CANDIDATESORT"].ToString();
					BuildFilterString();
				}
		
				Show_SortBy();
				
				// The page number is also restored here, after binding, for the grid as it is
				// now populated.
				AdminState.RestoreGridPageNumber(ref browseCandidateDataGrid);
				// When the isDeleted column is selected, the operator list and text box are
				// disabled and reset.
				setFilterEnableState();
				// The cast assumes the parent contains a Button with ID btnDelete; it is disabled
				// when the grid shows no rows.
				if(browseCandidateDataGrid.Items.Count==0)
					((Button)Parent.FindControl("btnDelete")).Enabled=false;
			}
			
			catch(Exception ex)
			{
				// The message adds the postback flag and the current sort and filter, and the
				// original exception is kept as the inner exception.
				string sPostBack = IsPostBack?"true":"false";
				string errorString = ex.Message
					+ "\nIsPostBack="+ sPostBack
					+ ", SortExpression=" + sSortExpression 
					+ ", FilterExpression=" + filterExpression;

				Exception expMsg = new Exception( errorString, ex );
				ErrorHandler.HandleError( expMsg );
			}
		}

		private void Show_SortBy()
		{
			lblSortBy.Text=Session["SORTBY"].ToString();
		}

		/// <summary>
		/// One cached view holds the purchased candidates, the other the deleted ones. The btnDelete
		/// caption decides which one is returned, and BindGridFromSession and DeleteSelected use
		/// the same rule.
		/// </summary>
		private DataView CreateDataSource()
		{
			try
			{
				DataView dv=null;
				DataView dv2=null;
			
				DataSet dsCandidates=new DataSet();
				Priremex.SciRec.DataAccess.MainDAL.CandidateDAL cDAL=new Priremex.SciRec.DataAccess.MainDAL.CandidateDAL();
			
				// Both queries run on every call and both views are cached in session, whichever
				// is returned, so BindGridFromSession and DeleteSelected can use either view
				// without a database call.
				dsCandidates=cDAL.GetPurchasedCandidate();
				if(dsCandidates!=null)
				{
					dv=new DataView(dsCandidates.Tables[0]);
					Session["SESSIONKEY_BROWSECANDIDATEDATAVIEW"] = dv;
				}
			
				dsCandidates=CandidateDBUtil.BrowseDeletedCandidate();
				if(dsCandidates!=null)
				{
					dv2=new DataView(dsCandidates.Tables[0]);
					Session["SESSIONKEY_BROWSEDELETEDCANDIDATEDATAVIEW"] = dv2;
				}

				// Returns null when the chosen query returned no DataSet.
				if(((Button)Parent.FindControl("btnDelete")).Text=="Submit Deletions")
					return dv;
				else
					return dv2;
			}
			catch(Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
				throw ex;
			}
		}

		private void BindGridFromDB()
		{
			try
			{
				DataView dv= CreateDataSource();
				BindGrid(dv);
				// CreateColumns joins the bracketed column names with commas; for example, columns
				// CandidateID and JobID give "[CandidateID],[JobID]". These become the filter
				// column items, whose values BuildFilterString puts directly into the expression.
				StringBuilder sbColumns = CreateColumns( browseCandidateDataGrid );
				string[] strColumns = sbColumns.ToString().Split(',');
				FilterColumnsList.DataSource = strColumns;
				FilterColumnsList.DataBind();
			}
			catch(Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
				throw ex;
			}
		}

		private void BindGridFromSession()
		{
			try
			{
				DataView dv = null;
				object o = null;
				// The caption "Submit Deletions" marks the purchased view; any other caption
				// selects the deleted view. If the cached view is missing, the grid is reloaded
				// from the database.
				if(((Button)Parent.FindControl("btnDelete")).Text=="Submit Deletions")
				{
					o = Session["SESSIONKEY_BROWSECANDIDATEDATAVIEW"];
				}
				else
				{
					o = Session["SESSIONKEY_BROWSEDELETEDCANDIDATEDATAVIEW"];
				}

				if ( o == null ) 
				{
					BindGridFromDB();
				}
				else
				{
					dv = (DataView) o;
					BindGrid(dv);
				}
			}
			catch(Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
				throw ex;
			}
		}
		
		private void BindGrid(DataView dv)
		{
			try
			{
				if (dv!=null)
				{
					// add filter
					if(filterExpression.Length > 0) 
					{
						try 
						{
							// An expression that does not fit the data makes the RowFilter setter
							// throw; the exception is dropped and binding goes on.
							dv.RowFilter= filterExpression;
						}
						catch{}
					}
					else
					{
						dv.RowFilter = "";
					}

					// add sort
					if (sSortExpression.Length > 0)
					{
						dv.Sort = sSortExpression;
						
						// The label shows the chosen sort. The default branch below leaves SORTBY
						// as it was.
						Session["SORTBY"]=sSortExpression;
						Show_SortBy();
					}
					else
					{
						dv.Sort = "RegistrationDate desc";
					}
			
					browseCandidateDataGrid.DataSource = dv;
					CreateColumns( browseCandidateDataGrid );

					try
					{
						browseCandidateDataGrid.DataBind();
					} 
					catch
					{
						// DataBind throws when CurrentPageIndex is past the last page. For
						// example, if a filter shrinks the data from five pages to one while page
						// four is shown, binding is retried from the first page.
						browseCandidateDataGrid.CurrentPageIndex = 0;
						browseCandidateDataGrid.DataBind();
					}
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError(ex);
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
		/// Choosing an isDeleted column redirects to the deleted view instead of filtering.
		/// Otherwise the handler goes back to page 0 and forces the "Submit Deletions" caption, so
		/// the purchased view is bound. The delete button is enabled only when rows are shown.
		/// </summary>
		private void FilterButton_Click(object sender, System.EventArgs e)
		{
			string filter=FilterColumnsList.SelectedItem.Text;
			if(filter.IndexOf("isDeleted")>=0)
			{
				Response.Redirect("CandidateCVWriter.aspx?showDeleted=1");
			}
			else
			{
				browseCandidateDataGrid.CurrentPageIndex = 0;
				BuildFilterString();
				if(((Button)Parent.FindControl("btnDelete")).Text !="Submit Deletions")
					((Button)Parent.FindControl("btnDelete")).Text="Submit Deletions";
				BindGridFromSession();
				if(browseCandidateDataGrid.Items.Count==0)
					((Button)Parent.FindControl("btnDelete")).Enabled=false;
				else
					((Button)Parent.FindControl("btnDelete")).Enabled=true;
			}
		}

		/// <summary>
		/// A "0" value means nothing is chosen. If the column, operator or text is missing,
		/// filterExpression keeps its value, which is empty on each new request. Example: column
		/// [C], operator "=" and text O'Neil give [C]='O''Neil'. Like wraps the text in %, as in
		/// [C] Like '%ab%'.
		/// </summary>
		private void BuildFilterString()
		{
			try
			{
				if (FilterColumnsList.SelectedItem.Value!="0" && FilterOperaterList.SelectedItem.Value!="0" && FilterStrTextBox.Text.Trim()!=string.Empty)
				{
					if (FilterOperaterList.SelectedItem.Value!=" Like ")
						filterExpression=new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append("\'").Append(FilterStrTextBox.Text.Replace("'", "''")).Append("\'").ToString();
					else 
						filterExpression=new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append("\'%").Append(FilterStrTextBox.Text.Replace("'", "''")).Append("%\'").ToString();

					if (FilterColumnsList.SelectedItem.Value=="[CandidateID]" || FilterColumnsList.SelectedItem.Value=="[JobID]" || FilterColumnsList.SelectedItem.Value=="[Status]")
					{
						// For these columns a numeric text is left unquoted. For example, [JobID],
						// "=" and 42 give [JobID]=42 instead of [JobID]='42'.
						if (GeneralUtil.IsNumeric(FilterStrTextBox.Text))
							filterExpression=new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append(FilterStrTextBox.Text).ToString();
					}

					if (FilterColumnsList.SelectedItem.Value=="[RegistrationDate]" || FilterColumnsList.SelectedItem.Value=="[AppliedDate]")
					{
						// A valid date gives the same quoted form as the general case above.
						if (Utility.IsDate(FilterStrTextBox.Text))
							filterExpression=new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append("\'").Append(FilterStrTextBox.Text.Replace("'", "''")).Append("\'").ToString();
					}
				}
			}
			catch(Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
				throw ex;
			}
		}

		/// <summary>
		/// The sort is stored in session for later postbacks and the grid returns to page 0;
		/// BindGrid then updates SORTBY and the label.
		/// </summary>
		protected void Sort_Grid(Object sender, DataGridSortCommandEventArgs e)
		{
			if (e.SortExpression.Length > 0)
			{
				Session["CANDIDATESORT"]=e.SortExpression;
				
				sSortExpression=e.SortExpression;
				browseCandidateDataGrid.CurrentPageIndex = 0;
				BindGridFromSession();

			}
		}
		/// <summary>
		/// Returns null when the grid has no DataSource. If the DataSource is not a DataView, the
		/// cast throws, and the catch logs the exception and rethrows it.
		/// </summary>
		public StringBuilder CreateColumns( DataGrid dataGrid )
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				DataView dv = ( DataView ) dataGrid.DataSource;
				if (dv==null) return null;
				
				foreach ( DataColumn dc in dv.Table.Columns ) 
				{
					if( sb.Length != 0 ) {	sb.Append( "," );	}
					sb.AppendFormat( "[{0}]", dc.ColumnName );
				}

				return sb;
			}
			catch(Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
				throw ex;
			}
		}

		private void browseCandidateDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			browseCandidateDataGrid.CurrentPageIndex= e.NewPageIndex;
			BindGridFromSession();
		}

		#region View Position
		public void PositionSummary(Object source, EventArgs e) 
		{
			LinkButton Link= (LinkButton) source;
			string JobID = Link.CommandArgument;
       
			// The link's CommandArgument is passed unchanged as positionSid.
			Response.Redirect(Request.ApplicationPath + "/Job/JobSummary2.aspx?positionSid=" + JobID);

		}
		#endregion

		#region View Resume
		public void ResumeSummary(Object source, EventArgs e) 
		{
			LinkButton Link= (LinkButton) source;
			string CandidateID = Link.CommandArgument;
      
			Response.Redirect(Request.ApplicationPath + "/Candidate/CandidateSummary.aspx?canSid=" + CandidateID);

		}
		#endregion

		#region Delete Selected Candidates
		/// <summary>
		/// Checks each row on the current grid page: its candidateID and JobID labels are read,
		/// with 0 used when a label is not numeric. When the row's checkbox differs from the cached
		/// isDeleted value, candidateID is mapped to the checkbox state. Only the first change per
		/// candidate is kept. Returns false after logging any error.
		/// </summary>
		public bool DeleteSelected( ref Hashtable colDeleteCandidates)
		{
			int i = 0;
			int candidateID = 0;
			int JobID=0;

			try
			{

				DataView dv=null;
				
				if(((Button)Parent.FindControl("btnDelete")).Text=="Submit Deletions")
					dv= (DataView)Session["SESSIONKEY_BROWSECANDIDATEDATAVIEW"];
				else
					dv= (DataView)Session["SESSIONKEY_BROWSEDELETEDCANDIDATEDATAVIEW"];

				// FindRows needs the view sorted on exactly CandidateID then JobID. The empty
				// filter lets every current row of the table match, not just the filtered ones.
				DataView dataView = new DataView(dv.Table, "", "CandidateID, JobID", DataViewRowState.CurrentRows);

				// iterate throught each grid item to check if the checkbox is checked
				for ( i=0; i < browseCandidateDataGrid.Items.Count; i++ )
				{
					// cast the cell as HtmlTableCell to retrieve the deleteCb contorl
					// as CheckBox control for checking/unchecked operation
					DataGridItem dataGridItem = browseCandidateDataGrid.Items[i];

					Label candidateIDControl = (Label)dataGridItem.FindControl("candidateID");

					Label JobIDControl = (Label)dataGridItem.FindControl("JobID");

					CheckBox deleteCb = (CheckBox)dataGridItem.FindControl("isDeleted");
					
					if (candidateIDControl.Text.Length > 0 && GeneralUtil.IsNumeric(candidateIDControl.Text))
					{
						candidateID = Convert.ToInt32 (candidateIDControl.Text);
					}
					else
					{
						candidateID = 0;
					}

					if (JobIDControl.Text.Length > 0 && GeneralUtil.IsNumeric(JobIDControl.Text))
					{
						JobID = Convert.ToInt32 (JobIDControl.Text);
					}
					else
					{
						JobID = 0;
					}

					DataRowView[] dr = dataView.FindRows(new object[] { candidateID, JobID }); 

					if (dr.Length > 0) 
					{
						foreach( DataRowView row in dr )
						{
							bool currentIsDeleted = Convert.ToBoolean(row["isDeleted"]);
							// check if it is checked
							if( deleteCb.Checked != currentIsDeleted )
							{
								if( ! colDeleteCandidates.ContainsKey(candidateID))
								{
									colDeleteCandidates.Add( candidateID, deleteCb.Checked);
								}
							}
						}
					}
				}
				// The state saved here holds the page, the displayed sort label, the filter and
				// the filter control selections. It always goes under SAVESTATECANDIDATE, which
				// Page_Load restores on the next first load of the purchased view.
				AdminSessionState AdminState= new AdminSessionState(browseCandidateDataGrid.CurrentPageIndex,lblSortBy.Text,
					filterExpression,FilterColumnsList.SelectedIndex,FilterOperaterList.SelectedIndex,FilterStrTextBox.Text);
				Session["SAVESTATECANDIDATE"]=AdminState;
				

				return true;
			}
			catch (Exception ee)
			{
				ErrorHandler.HandleError(ee);
				
				return false;
			}
		}
		#endregion

		private void browseCandidateDataGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void setFilterEnableState()
		{
			// FilterButton_Click redirects instead of filtering when this column is chosen, so the
			// operator and text are cleared and locked.
			if(FilterColumnsList.SelectedItem.Text.IndexOf("isDeleted")>=0)
			{
				FilterOperaterList.Enabled=false;
				FilterStrTextBox.Enabled=false;
				FilterOperaterList.SelectedIndex=0;
				FilterStrTextBox.Text="";
			}
			else
			{
				FilterOperaterList.Enabled=true;
				FilterStrTextBox.Enabled=true;
			}
		}

		private void FilterColumnsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		protected void Item_Click(Object source, DataGridCommandEventArgs e)
		{
			// Header, footer and pager items have DataSetIndex -1 and are skipped.
			if (!IsPostBack || e.Item.DataSetIndex < 0) return;

			int candidateSid = -1;
			string commandArg= ((Button) e.Item.FindControl("btnAccept")).CommandArgument;
			// The first backtick-separated part of CommandArgument is taken as the candidate id.
			// If it is not numeric, candidateSid stays -1 and is still passed to
			// UpdateCandidateRemarks.
			string[] arg= commandArg.Split('`');
			string v0=arg[0];
			
			if (v0 != null && v0.Length > 0 && GeneralUtil.IsNumeric(v0))
			{
				candidateSid = Convert.ToInt32(v0);
			}

			CandidateDBUtil.UpdateCandidateRemarks(candidateSid, ((TextBox) e.Item.FindControl("txtRemarks")).Text);
		}
	
	}


}
