namespace Admin.Controls
{
	using System;
	using System.Collections;
	using System.ComponentModel;

	/// <summary>
	/// Filters a list of entities by one of their properties, as the filter control asks.
	/// </summary>
	public class ViewProperties
	{
		/// <summary>
		/// The comparisons of the filter control.
		/// </summary>
		public enum FilterOperand
		{
			LessThan,
			Equals,
			MoreThan,
			NotEquals,
			Like,
			Any
		}

		private ArrayList list;
		private ArrayList filteredList;

		public ViewProperties(ArrayList list)
		{
			this.list = list;
			this.filteredList = list;
		}

		/// <summary>
		/// Keeps the entities whose property (named columnText) compares with filterText as the
		/// operand says: numbers and dates by value, text without regard to case; Like keeps
		/// text containing filterText, Any text containing one of its words.
		/// </summary>
		public void ApplyFilter(string columnText, string filterText, FilterOperand operand)
		{
			filteredList = new ArrayList();
			if (list == null)
				return;
			foreach (object item in list)
			{
				PropertyDescriptor property = TypeDescriptor.GetProperties(item)[columnText];
				if (property == null)
					throw new ArgumentException("There is no column " + columnText + ".");
				object value = property.GetValue(item);
				string text = Convert.ToString(value).ToLower();
				string filter = filterText.Trim().ToLower();
				int compare;
				if (value is int)
					compare = ((int)value).CompareTo(Convert.ToInt32(filter));
				else if (value is DateTime)
					compare = ((DateTime)value).Date.CompareTo(Convert.ToDateTime(filterText, System.Globalization.CultureInfo.InvariantCulture).Date);
				else if (value is bool)
					compare = ((bool)value).CompareTo(Convert.ToBoolean(filter));
				else
					compare = string.Compare(text, filter, StringComparison.Ordinal);
				bool keep;
				switch (operand)
				{
					case FilterOperand.LessThan: keep = compare < 0; break;
					case FilterOperand.MoreThan: keep = compare > 0; break;
					case FilterOperand.NotEquals: keep = compare != 0; break;
					case FilterOperand.Like: keep = text.Contains(filter); break;
					case FilterOperand.Any:
						keep = false;
						foreach (string word in filter.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
							keep = keep || text.Contains(word);
						break;
					default: keep = compare == 0; break;
				}
				if (keep)
					filteredList.Add(item);
			}
		}

		public ArrayList FilteredList
		{
			get { return filteredList; }
		}
	}
}
