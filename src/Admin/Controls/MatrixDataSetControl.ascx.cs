/*
 * Wraps a paged DataGrid around an ArrayList supplied by the caller. Setting DataSource binds the
 * grid at once and stores the list in Session. Page changes then rebind from that stored list
 * without the caller. ColumnList uses reflection on the first item to describe its properties as
 * ListItems. Count and PageSize read values directly from the grid.
 */
namespace Admin.Controls
{
	using System;
	using System.Collections;
	using System.Web.UI.WebControls;
	using System.ComponentModel;

	using SciRec.CommonClasses ;
	using Brilabex.Admin.Biz.Entity ;
	using Brilabex.Admin.Biz.Service ;
	using SciRec.Web.DropDownLists ;

	public class MatrixDataSetControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList filterColumnsList;
		protected System.Web.UI.WebControls.DropDownList filterOperaterList;
		protected System.Web.UI.WebControls.TextBox filterStrTextBox;
		protected System.Web.UI.WebControls.Button FilterButton;
		protected System.Web.UI.WebControls.DataGrid matrixDataSetDataGrid;
		protected System.Web.UI.WebControls.Panel panelFilter;

		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.matrixDataSetDataGrid.ItemCreated += new DataGridItemEventHandler(ItemCreated);
			this.matrixDataSetDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.matrixDataSetDataGrid_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void matrixDataSetDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			matrixDataSetDataGrid.CurrentPageIndex = e.NewPageIndex;
			// The page index is set before rebinding, so DataBind renders the newly chosen page.
			BindGridFromSession();
		}		

		/// <summary>
		/// The property is set-only. Each assignment binds immediately and replaces the list stored
		/// in Session, so the page index must already be correct.
		/// </summary>
		public System.Collections.ArrayList DataSource
		{
			set
			{
				matrixDataSetDataGrid.DataSource = value;
				matrixDataSetDataGrid.DataBind();
				Session["SESSIONKEY_MATRIXDATASETDATAARRAYLIST"] = value;
			}
		}

		private void BindGridFromSession()
		{
			ArrayList matrixDataSetData = (ArrayList)Session["SESSIONKEY_MATRIXDATASETDATAARRAYLIST"];
			// If the Session entry is gone, nothing is rebound and the grid shows no rows.
			if (matrixDataSetData != null)
			{
				// This goes back through the setter, so the same list is bound and stored again.
				this.DataSource = matrixDataSetData;
			}
		}		

		private void ItemCreated(object sender, DataGridItemEventArgs e)
		{
		}

		public System.Collections.ArrayList ColumnList
		{
			get
			{
				// Returns null when there is no grid, no source, or an empty list. A DataSource
				// that is not an ArrayList makes the cast throw.
				if (matrixDataSetDataGrid == null || matrixDataSetDataGrid.DataSource == null || ((ArrayList)matrixDataSetDataGrid.DataSource).Count == 0) return null;

				PropertyDescriptorCollection pdc =
					TypeDescriptor.GetProperties(((ArrayList)matrixDataSetDataGrid.DataSource)[0].GetType());

				System.Collections.ArrayList oCols = new System.Collections.ArrayList(pdc.Count);
				string colName;
				System.Web.UI.WebControls.ListItem lItem;

				foreach(PropertyDescriptor pd in pdc)
				{
					// The value is the property name followed by its TypeCode name, so the column
					// type can be recovered later. Example: a property "Sid" of type int gives
					// text "Sid" and value "SidInt32".
					colName = pd.Name + Type.GetTypeCode(pd.PropertyType).ToString();
					lItem = new ListItem(pd.Name, colName);
					oCols.Add(lItem);
				}
				return oCols;
			}
		}
		
		/// <summary>
		/// Returns the number of rows rendered on the current page, not the length of the whole
		/// list. It returns 0 when no source has been set.
		/// </summary>
		public int Count
		{
			get
			{
				if (matrixDataSetDataGrid.DataSource == null)
				{
					return 0;
				}
				else
				{
					return matrixDataSetDataGrid.Items.Count;
				}
			}
		}

		public int PageSize
		{
			get
			{
				return matrixDataSetDataGrid.PageSize;
			}
			set
			{
				matrixDataSetDataGrid.PageSize = value;
			}

		}

		public bool IsViewColumnVisible
		{
			set
			{
				// Relies on the grid markup defining at least 12 columns. With fewer, the Columns
				// indexer throws.
				matrixDataSetDataGrid.Columns[11].Visible = value;
			}
		}

		public bool IsSidColumnVisible
		{
			set
			{
				matrixDataSetDataGrid.Columns[0].Visible = true;
				matrixDataSetDataGrid.Columns[1].Visible = false;
			}
		}
	}
}
