/*
 * Static helpers that build DataTables for filter dropdowns and turn the chosen items into a
 * DataView RowFilter string. Each table has a "DataText" column and a "DataValue" column, with
 * DataValue as the primary key. The column table lists the visible grid columns. The operator
 * table holds six fixed pairs, and the first pair is a "0" placeholder. GetColumnFilterExpr reads
 * the dropdown values and text box and writes a numeric value unquoted, quotes text with doubled
 * single quotes, and turns Like into a prefix match.
 */
using System;
using System.Data ;
using System.Web.UI.WebControls;

namespace SciRec.Web.DropDownLists
{
	/// <summary>
	/// Filter lists for the browse pages.
	/// Advanced version of search lead using ADO book 2, page 226
	/// 4-30-2007
	/// </summary>
	public class ColumnFilters
	{
		public ColumnFilters()
		{
		}

		public static DataTable GetColumnDataTable(DataGridColumnCollection dgColumns)
		{
			DataTable dtable = new System.Data.DataTable();
			DataRow oRow ;
			string colValue = "";
			try
			{
				DataColumn dtColumn = new DataColumn("DataText",typeof(string));
				dtColumn.AllowDBNull= false;
				dtable.Columns.Add(dtColumn);
				DataColumn dvColumn = new DataColumn("DataValue",typeof(string));
				dtColumn.AllowDBNull= true;
				dtable.Columns.Add(dvColumn);
				// With DataValue as the primary key, a duplicate value throws ConstraintException.
				// The catch below then returns the table with the rows added so far.
				dtable.PrimaryKey = new DataColumn[] {dtable.Columns[1]};


				BoundColumn boundColumn ;
				TemplateColumn templateColumn;

				foreach(DataGridColumn dgColumn in dgColumns)
				{
					colValue = "";
					oRow = dtable.NewRow();
					// Header text goes in DataText. The row is added only if a filter value is
					// found below.
					oRow[0] = dgColumn.HeaderText;
					if (dgColumn.Visible)
					{
						if(dgColumn is BoundColumn)
						{
							boundColumn = (BoundColumn)dgColumn;
							// A BoundColumn filters on its DataField. A TemplateColumn uses its
							// header text. Other column types and hidden columns give no row.
							colValue = boundColumn.DataField;
						}
						else if (dgColumn is TemplateColumn)
						{
							templateColumn = (TemplateColumn)dgColumn;
							colValue = templateColumn.HeaderText;
						}
						if (colValue.Length >0)
						{
							oRow[1] = colValue;
							dtable.Rows.Add(oRow);
						}
					}
				}

			}
			catch (Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError (ex);
			}
			return dtable;

		}//public static DataTable GetColumnDataTable(DataGridColumnCollection dgColumns)

		public static DataTable GetColumnOperatorList()
		{
			string[] strFilterOpTexts = {"Filter Operator","<", "=" , ">" ,"<>" ,"Like"}; 
			// Spaces pad the values so that plain concatenation gives "[col] = 'x'". "0" marks the
			// placeholder that GetColumnFilterExpr checks for.
			string[] strFilterOpValues = {"0"," < "," = "," > "," <> "," Like "}; 
			DataTable dtable = new System.Data.DataTable();
			DataRow oRow ;
			try
			{
				oRow = null;
				DataColumn dtColumn1 = new DataColumn("DataText",typeof(string));
				dtColumn1.AllowDBNull= false;
				dtable.Columns.Add(dtColumn1);
				DataColumn dtColumn2 = new DataColumn("DataValue",typeof(string));
				dtColumn1.AllowDBNull= true;
				dtable.Columns.Add(dtColumn2);
				dtable.PrimaryKey = new DataColumn[] {dtable.Columns[1]};

				for (int i = 0;i < strFilterOpTexts.Length; i++)
				{
					oRow = dtable.NewRow();
					oRow[0] = strFilterOpTexts[i];
					oRow[1] = strFilterOpValues[i];
					dtable.Rows.Add(oRow);
				}
			}
			catch (Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError (ex);
			}
			return dtable;
		}

		#region FILTERS/Sorts
		public static string GetColumnFilterExpr(DropDownList webFilterColumns, DropDownList webOperatorList, TextBox webExprValue)
		{
			string filter = "";
			try
			{
				// An unchosen column or operator ("0") or an empty text box gives "", which
				// binders treat as no filter.
				if (webFilterColumns.SelectedValue != "0" && webOperatorList.SelectedValue != "0" && webExprValue.Text.Length > 0 )
				{
					// Values that do not contain "Like" build a comparison. "25" on "[age]" with "
					// > " gives "[age] > 25", and "Bob" with " = " gives "[name] = 'Bob'". A Like
					// choice instead gives "[col] like 'Sm%'" for text "Sm".
					if (webOperatorList.SelectedItem.Value.IndexOf("Like") <0 )
					{
						if (SciRec.CommonClasses.GeneralUtil.IsNumeric(webExprValue.Text))
						{
							filter = string.Format("{0}{1}{2}", webFilterColumns.SelectedItem.Value, webOperatorList.SelectedItem.Value, webExprValue.Text);
						}
						else
						{
							filter = string.Format("{0}{1}'{2}'", webFilterColumns.SelectedItem.Value, webOperatorList.SelectedItem.Value, webExprValue.Text.Replace("'", "''"));
						}
					}
					else
					{
						//match from beginning
						filter = string.Format("{0} like '{1}%'", webFilterColumns.SelectedItem.Value, webExprValue.Text.Replace("'", "''"));
					}
				}
			}
			catch (Exception ex)
			{
				SciRec.CommonClasses.ErrorHandler.HandleError (ex);
				// After ErrorHandler has logged the error, the exception is thrown again, so the
				// caller gets no filter string.
				throw ex;
			}
			return filter;
		}
		#endregion
	}
}
