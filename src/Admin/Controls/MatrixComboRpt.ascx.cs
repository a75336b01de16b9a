namespace Admin.Controls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
  
	using SciRec.Web.DropDownLists;
	using SciRec.CommonClasses;
  using Brilabex.Admin.Framework;


	/// <summary>
	///		Summary description for MatrixComboRpt.
	/// </summary>
	public class MatrixComboRpt : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid dgMatrixCombo;
		// Session Object Name
		private const string DATASRC_SESSIONKEY = "SESSIONKEY_MATRIXCOMBORPTARRAYLIST";

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack) 
			{
			}
		}

		private void dgMatrixCombo_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgMatrixCombo.CurrentPageIndex = e.NewPageIndex;
			BindGridFromSession();
		}
		

		#region Properties

		/// <summary>
		/// Paging also goes through this setter, so the index is reset only after DataBind. Moving
		/// the reset above the bind would always show page one. The view is kept in session for
		/// later paging and filter postbacks.
		/// </summary>
		public DataView  DataSource
		{
			set
			{
				this.dgMatrixCombo.DataSource = value;
				this.dgMatrixCombo.DataBind();
				
				Session[DATASRC_SESSIONKEY] = value;

				dgMatrixCombo.CurrentPageIndex = 0;
			}
		}


		public System.Data.DataTable GridColumnNames
		{
			get
			{
				// Column names come from the grid's declared columns, not from the bound data.
				DataTable dtGridColumns = ColumnFilters.GetColumnDataTable(this.dgMatrixCombo.Columns);
				return dtGridColumns;
			}
		}

		/// <summary>
		/// Counts every row of the underlying table, so a RowFilter set on the view does not change
		/// this number.
		/// </summary>
		public int Count
		{
			get
			{
				if (Session[DATASRC_SESSIONKEY] != null)
				{
					DataView view = (DataView) Session[DATASRC_SESSIONKEY];
					if (view.Table != null && 
						view.Table.Rows != null)
						return view.Table.Rows.Count;
					else
						return 0;
				}
				else
					return 0;
			}
		}

		public int PageSize
		{
			get
			{
				return this.dgMatrixCombo.PageSize;
			}
			set
			{
				this.dgMatrixCombo.PageSize = value;
			}
		}
		#endregion

		#region Methods
		// one of the filters has been clicked
		// setting a filter expression on data grid
		public void SetDataSourceRowFilter(string filterExpression)
		{
			try
			{
				if (Session[DATASRC_SESSIONKEY] != null)
				{
				
					DataView view = (DataView) Session[DATASRC_SESSIONKEY];
					// The filter is set on the view held in session, so it persists into later
					// paging rebinds. An expression that cannot be parsed is passed to
					// ErrorHandler and leaves the grid as it was.
					view.RowFilter = filterExpression;
					dgMatrixCombo.DataSource = view;
					dgMatrixCombo.DataBind();
				}
			}
			catch(Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError(ex);
			}
		}
		#endregion Methods

		private void BindGridFromSession()
		{
			try
			{
				DataView view = (DataView) Session[DATASRC_SESSIONKEY];

				if (view != null)
				{
					  this.DataSource = view;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		protected override void OnInit(EventArgs e)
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
			this.dgMatrixCombo.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgMatrixCombo_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		


	}


}
