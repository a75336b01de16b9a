using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace Admin.Controls
{
	/// <summary>
	/// Turns a grid's header row into a two-row header.
	/// </summary>
	public class DynamicTHeaderHelper
	{
		public DynamicTHeaderHelper()
		{
		}

		/// <summary>
		/// Replaces the header cells as the configuration says: columns are separated by '#', and
		/// "Title@Sub1,Sub2" puts Title over the sub-headers Sub1 and Sub2 in a second row; a
		/// column without '@' spans both rows.
		/// </summary>
		public void SplitTableHeader(GridViewRow headerRow, string config)
		{
			List<string> subHeaders = new List<string>();
			headerRow.Cells.Clear();
			foreach (string column in config.Split('#'))
			{
				string[] parts = column.Split('@');
				TableHeaderCell cell = new TableHeaderCell();
				cell.Text = parts[0];
				if (parts.Length > 1)
				{
					cell.ColumnSpan = parts[1].Split(',').Length;
					subHeaders.AddRange(parts[1].Split(','));
				}
				else
					cell.RowSpan = 2;
				headerRow.Cells.Add(cell);
			}
			// The second row opens inside the last cell, whose own closing tag ends its last sub-header.
			if (subHeaders.Count > 0)
				headerRow.Cells[headerRow.Cells.Count - 1].Text += "</th></tr><tr><th>" + string.Join("</th><th>", subHeaders.ToArray());
		}
	}
}
