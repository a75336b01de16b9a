/*
 * Shows one candidate's applied-job history in a paged, sortable DataGrid. On the first request a
 * stored procedure is run for candidateSid, and its first result table is kept in Session as a
 * DataView. Paging and sorting then rebind from that view without another database call. The sort
 * expression is kept in Session between postbacks and is read back in Page_Load before any grid
 * event runs. As each data row binds, the position id in its second cell turns the third cell's
 * hyperlink into a link to that job's summary page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using System.Text;

using SciRec;
using SciRec.CommonClasses;
using SciRec.DBUtils;

using scirecdotnet.DataClasses;
using scirecdotnet.DataClasses.Candidate;


namespace Admin.Controls
{
	/// <summary>
	/// Summary description for CandidateAppliedJobHistory.
	/// </summary>
	public class CandidateAppliedJobHistory : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblSortBy;
		protected System.Web.UI.WebControls.DataGrid browseCandidateDataGrid;
		protected System.Web.UI.WebControls.Label noFound;
		protected System.Web.UI.WebControls.Panel pnlAppliedJob;

		private string sSortExpression = string.Empty;
        /// <summary>
        /// Index of the grid cell that holds the position id, which ItemDataBound reads as
        /// Cells[1].
        /// </summary>
        private const int JOB_POSITION_ID = 1;
        /// <summary>
        /// Set by the hosting page before Load; with the default 0 no data is fetched and the grid
        /// stays unbound on the first request.
        /// </summary>
        public int candidateSid = 0;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Page.ClientScript.RegisterStartupScript(GetType(), "openWindow", GeneralUtil.createOpenWindowJavascript("JobShortSummary"), false);
			browseCandidateDataGrid.PageSize = 10;

			if(!IsPostBack) 
			{ 
				if (candidateSid > 0)
				{
					BindGridFromDB();
				}

				// A fresh view clears any stored sort and resets the label text to the default
				// "Applied Date".
				Session["CANDIDATEAPPLIEDJOB"] = "";
				Session["SORTBY"] = "Applied Date";
			} 
			else 
			{ 
				// On postbacks the stored sort is restored here, so BindGridFromSession can apply
				// it when a page or sort event rebinds.
				sSortExpression = Session["CANDIDATEAPPLIEDJOB"].ToString();
			}

			Show_SortBy();
		}

		/// <summary>
		/// Event for page index change of the datagrid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void Page_Grid(Object sender, DataGridPageChangedEventArgs e) 
		{ 
			browseCandidateDataGrid.CurrentPageIndex = e.NewPageIndex; 
			BindGridFromSession();
		}

		/// <summary>
		/// sortby at the top
		/// </summary>
		private void Show_SortBy() 
		{
			lblSortBy.Text = Session["SORTBY"].ToString();
		}

		private DataView CreateDataSource()
		{
			DataView dv = null;
			int iCommand = 0;
			string sCommand = "0";

			scirecdotnet.DataClasses.Candidate.Parameters.pr_GetCandidateAppliedJobHistory parameter = new scirecdotnet.DataClasses.Candidate.Parameters.pr_GetCandidateAppliedJobHistory(true);
			scirecdotnet.DataClasses.Candidate.StoredProcedures.pr_GetCandidateAppliedJobHistory storedProcedure = new scirecdotnet.DataClasses.Candidate.StoredProcedures.pr_GetCandidateAppliedJobHistory(true);
			
			parameter.SetUpConnection("");
			parameter.Param_CandidateSid = candidateSid;
			parameter.Param_rtpName = sCommand;

			DataSet ds = new DataSet();
			storedProcedure.Execute (ref parameter, ref ds);

			
			// Only the first result table is used, and the view is also cached in Session for
			// later rebinding.
			if (ds != null)
			{
				dv = new DataView(ds.Tables[0]);
				Session["CANDIDATEAPPLIEDJOBDATAVIEW"] = dv;
			}//if

			return dv;
		}//CreateDataSource

		private void BindGridFromDB()
		{
			DataView dv = CreateDataSource();

			// With no rows, the grid panel is hidden and the not-found label is shown instead.
			if (dv.Count > 0) 
			{
				browseCandidateDataGrid.DataSource = dv;
				StringBuilder columns = CreateColumns(browseCandidateDataGrid);
				browseCandidateDataGrid.DataBind();
			}
			else
			{
				noFound.Visible = true;
				pnlAppliedJob.Visible = false;

			}
		}//BindGridFromDB

		private void BindGridFromSession() 
		{ 
			// If the cached view is missing from Session, nothing is bound and the grid renders
			// empty.
			DataView dv = (DataView)Session["CANDIDATEAPPLIEDJOBDATAVIEW"];

			if (dv != null) 
			{ 
				if (sSortExpression.Length > 0) 
				{ //modification of datasource necessary
					// A non-empty expression sorts the cached view and also becomes the text shown
					// in the sort label.
					dv.Sort = sSortExpression;
					Session["SORTBY"] = sSortExpression;
					Show_SortBy();
				}
				
				else 
				{
					dv.Sort = "";
				}
				
				browseCandidateDataGrid.DataSource = dv;
				StringBuilder columns = CreateColumns(browseCandidateDataGrid);
				
				browseCandidateDataGrid.DataBind();
			}
			
		}

		/// <summary>
		/// Builds a comma-separated list of bracketed column names from the grid's DataView; for
		/// columns Title and AppliedDate it returns "[Title],[AppliedDate]", and it returns null
		/// when the grid has no data source.
		/// </summary>
		public StringBuilder CreateColumns(DataGrid dataGrid) 
		{ 
			StringBuilder sb = new StringBuilder(); 
			DataView dv = (DataView)dataGrid.DataSource;
			
			if (dv == null) 
				return null; 
			
			foreach (DataColumn dc in dv.Table.Columns) 
			{ 
				if (sb.Length != 0) 
					sb.Append(",");
				
				sb.AppendFormat("[{0}]", dc.ColumnName); 
			}
			
			return sb; 
		}

		protected void Sort_Grid(object sender, DataGridSortCommandEventArgs e) 
		{ 

			if (e.SortExpression.Length > 0) 
			{ 
				// Saved to Session so later paging postbacks keep this order; the page index goes
				// back to 0 so the first page of the newly sorted rows is shown.
				Session["CANDIDATEAPPLIEDJOB"] = e.SortExpression;
				sSortExpression = e.SortExpression;
				browseCandidateDataGrid.CurrentPageIndex = 0;
				BindGridFromSession();
			}
		}

		
		private void browseCandidateDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			browseCandidateDataGrid.CurrentPageIndex = e.NewPageIndex;
			BindGridFromSession();
		}//browseCandidateDataGrid_PageIndexChanged

		private void browseCandidateDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			try
			{
				// Only header, footer and separator rows are skipped; every other row is expected
				// to hold a numeric position id in its second cell.
				switch (e.Item.ItemType)
				{
					case ListItemType.Header:
					case ListItemType.Footer:
					case ListItemType.Separator:
						return;
				}

				int positionID = Convert.ToInt32(e.Item.Cells[JOB_POSITION_ID].Text);

				SetItemsToGrid(positionID, e.Item);
			}
			catch (Exception exc)
			{
				ErrorHandler.HandleError (exc);
			}
		}

		//SetItemsToGrid
		private void SetItemsToGrid(int positionID, DataGridItem item)
		{
			try
			{
				TableCell cell = null;
				// The third cell's first control must be a HyperLink; for position 42 its target
				// becomes "../Job/JobSummary.aspx?positionSid=42".
				cell = (TableCell)item.Controls[2];

				HyperLink tempHLink = (HyperLink)cell.Controls[0];
				string navigateURL = "../Job/JobSummary.aspx?positionSid=" + positionID.ToString();
				tempHLink.NavigateUrl = navigateURL;
				
			}
			catch (Exception exc)
			{
				ErrorHandler.HandleError (exc);
			}
		}//SetItemsToGrid


		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the grid and Load handlers are attached
		/// before those events fire.
		/// </summary>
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
			this.browseCandidateDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.browseCandidateDataGrid_ItemDataBound);
			this.browseCandidateDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.browseCandidateDataGrid_PageIndexChanged);


			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}//CandidateAppliedJobHistory
}//Admin.Controls
