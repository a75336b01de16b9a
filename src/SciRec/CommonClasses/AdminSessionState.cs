using System;
using System.Web.UI.WebControls;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// The state of a browse grid (page, sort, filter) kept in the session while the admin works
	/// elsewhere, to be put back on return.
	/// </summary>
	[Serializable]
	public class AdminSessionState
	{
		private int pageIndex = -1;
		private string sortBy = "";
		private string filterExpression = "";
		private int filterColumnIndex = 0;
		private int filterOperatorIndex = 0;
		private string filterText = "";

		/// <summary>
		/// A state that restores nothing.
		/// </summary>
		public AdminSessionState()
		{
		}

		public AdminSessionState(int pageIndex, string filterExpression, int filterColumnIndex, int filterOperatorIndex, string filterText)
		{
			this.pageIndex = pageIndex;
			this.filterExpression = filterExpression;
			this.filterColumnIndex = filterColumnIndex;
			this.filterOperatorIndex = filterOperatorIndex;
			this.filterText = filterText;
		}

		public AdminSessionState(int pageIndex, string sortBy, string filterExpression, int filterColumnIndex, int filterOperatorIndex, string filterText)
			: this(pageIndex, filterExpression, filterColumnIndex, filterOperatorIndex, filterText)
		{
			this.sortBy = sortBy;
		}

		/// <summary>
		/// The sort the grid was shown with.
		/// </summary>
		public object FilterValue
		{
			get { return sortBy; }
		}

		/// <summary>
		/// Puts back the filter: its expression, the chosen column and operator and the text.
		/// </summary>
		public void RestoreUI(ref string filterExpression, ref DropDownList columns, ref DropDownList operators, ref TextBox text)
		{
			filterExpression = this.filterExpression;
			columns.SelectedIndex = filterColumnIndex;
			operators.SelectedIndex = filterOperatorIndex;
			text.Text = filterText;
		}

		/// <summary>
		/// Puts back the sort and the filter.
		/// </summary>
		public void RestoreUI(ref string sortExpression, ref string filterExpression, ref DropDownList columns, ref DropDownList operators, ref TextBox text)
		{
			sortExpression = sortBy;
			RestoreUI(ref filterExpression, ref columns, ref operators, ref text);
		}

		/// <summary>
		/// Puts back the grid's page; a state made without values leaves it as it is.
		/// </summary>
		public void RestoreGridPageNumber(ref DataGrid grid)
		{
			if (pageIndex >= 0)
				grid.CurrentPageIndex = pageIndex;
		}
	}
}
