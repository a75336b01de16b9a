using System;
using System.Web.UI.WebControls;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// The page, sort and filter of a browse grid, kept in the session so that the grid looks the
	/// same when the admin comes back. A state made without values restores nothing.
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

		public AdminSessionState()
		{
		}

		public AdminSessionState(int pageIndex, string sortBy, string filterExpression, int filterColumnIndex, int filterOperatorIndex, string filterText)
		{
			this.pageIndex = pageIndex;
			this.sortBy = sortBy;
			this.filterExpression = filterExpression;
			this.filterColumnIndex = filterColumnIndex;
			this.filterOperatorIndex = filterOperatorIndex;
			this.filterText = filterText;
		}

		/// <summary>
		/// The sort the grid was shown with.
		/// </summary>
		public object FilterValue
		{
			get { return sortBy; }
		}

		/// <summary>
		/// Gives back the sort and filter and puts the filter controls as they were.
		/// </summary>
		public void RestoreUI(ref string sortExpression, ref string filterExpression, ref DropDownList filterColumns, ref DropDownList filterOperators, ref TextBox filterText)
		{
			sortExpression = sortBy;
			filterExpression = this.filterExpression;
			filterColumns.SelectedIndex = filterColumnIndex;
			filterOperators.SelectedIndex = filterOperatorIndex;
			filterText.Text = this.filterText;
		}

		public void RestoreGridPageNumber(ref DataGrid grid)
		{
			if (pageIndex >= 0)
				grid.CurrentPageIndex = pageIndex;
		}
	}
}
