using System;
using System.Web.UI.WebControls;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// The filter and grid page of a browse page, kept in the session while the user leaves it and
	/// restored when he comes back.
	/// </summary>
	[Serializable]
	public class AdminSessionState
	{
		private int pageIndex = -1;
		private string filterExpression = "";
		private int filterColumnIndex = -1;
		private int filterOperatorIndex = -1;
		private string filterText = "";

		/// <summary>
		/// No saved state: restoring changes nothing.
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

		/// <summary>
		/// Puts the saved filter back into the expression and the filter controls.
		/// </summary>
		public void RestoreUI(ref string filterExpression, ref DropDownList columns, ref DropDownList operators, ref TextBox text)
		{
			filterExpression = this.filterExpression;
			if (filterColumnIndex >= 0)
				columns.SelectedIndex = filterColumnIndex;
			if (filterOperatorIndex >= 0)
				operators.SelectedIndex = filterOperatorIndex;
			text.Text = filterText;
		}

		/// <summary>
		/// Shows the saved page of the grid, rebinding it when it has its data.
		/// </summary>
		public void RestoreGridPageNumber(ref DataGrid grid)
		{
			if (pageIndex < 0)
				return;
			grid.CurrentPageIndex = pageIndex;
			if (grid.DataSource != null)
				grid.DataBind();
		}
	}
}
