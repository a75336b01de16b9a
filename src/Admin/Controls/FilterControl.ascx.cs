using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SciRec.CommonClasses;
using Brilabex.Admin.Framework;

namespace Admin.Controls
{
	/// <summary>
	/// Validates a column, operator and value, then publishes them in session and raises
	/// FilterCallBack so the host page refilters its grid.
	/// </summary>
	public class FilterControl : System.Web.UI.UserControl
	{
		/// <summary>
		/// Delegate call back to page
		/// </summary>
		public event FilterDelegate FilterCallBack;

		protected System.Web.UI.WebControls.DropDownList filterColumnsList;
		protected System.Web.UI.WebControls.DropDownList filterOperaterList;
		protected System.Web.UI.WebControls.TextBox filterStrTextBox;

		protected System.Web.UI.WebControls.Panel panelFilter;

		protected System.Web.UI.WebControls.Label errorMessage;

		protected System.Web.UI.HtmlControls.HtmlInputButton filterButton;
		protected System.Web.UI.HtmlControls.HtmlInputButton resetButton;

		#region Custom Event Handlers

		/// <summary>
		/// Submit filter to BO layer (w/Delegate call back)
		/// </summary>
		private void filterButton_ServerClick(object sender, System.EventArgs e)
		{
			// Without a subscriber, the click does nothing, not even validation.
			if (FilterCallBack == null) return;

			if (ValidatorFilterControl()) 
			{
				// The operand is converted before the callback reads FilterOperand.
				SetLogicallyOperators();
				// Expose the filter criteria in the page Control Session variables
				// Callback Page for grid manipulation
				Session["FilterColumnsListSelectedText"] = FilterColumnsListSelectedText;
				
				//Remove space at the end of the string -> issues with Jobs Search (JobSearchForm)
				filterStrTextBox.Text = filterStrTextBox.Text.Trim();
				
				// The host page reads the criteria from these session keys, not from the control.
				Session["FilterStrTextBox"] = FilterStrTextBox;
				Session["FilterOperand"] = FilterOperand;
				
				
				FilterCallBack();
			}
			else {errorMessage.Visible = true;}
		}
		/// <summary>
		/// Convert dropdownlist text operator to CIM.FilterOperand
		/// </summary>
		private void SetLogicallyOperators()
		{
			// Operator values carry surrounding spaces; an unmatched value leaves the previous
			// operand, Equals by default.
			switch (filterOperaterList.SelectedValue) 
			{
				case " < " :
					filterOperand = ViewProperties.FilterOperand.LessThan;
					break;
				case " = " :
					filterOperand = ViewProperties.FilterOperand.Equals;
					break;
				case " > " :
					filterOperand = ViewProperties.FilterOperand.MoreThan;
					break;
				case " <> " :
					filterOperand = ViewProperties.FilterOperand.NotEquals;
					break;
				case " Like " :
					filterOperand = ViewProperties.FilterOperand.Like;
					break;
				case " Any " :
					filterOperand = ViewProperties.FilterOperand.Any;
					break;
			}		
		}

		/// <summary>
		/// Perform syntax and semantical validation of filter condition
		/// </summary>
		private bool ValidatorFilterControl()
		{
			/// Check that user selected column filter
			if (FilterColumnsListSelectedText.Length == 0) 
			{
				errorMessage.Text = "* Filter columns cannot be empty";
				return false;
			}
			
			/// Check that user selected null-filtering
			string filterSelected = filterColumnsList.SelectedValue.Replace(FilterColumnsListSelectedText,"");

			if (filterStrTextBox.Text.Trim().Length == 0) 
			{
				errorMessage.Text = "* Filter string cannot be empty";
				return false;
			}
			if (filterOperaterList.SelectedValue == "0") 
			{
				errorMessage.Text = "* Filter operator not set";
				return false;
			}

			// validate types 
			if (filterSelected == TypeCode.Int32.ToString())
			{
				// Numbers accept only comparison operators and digits only, so a sign or decimal
				// point is rejected.
				if (filterOperaterList.SelectedValue == " Like " || 
					filterOperaterList.SelectedValue == " Any ")
				{
					errorMessage.Text = "* Cannot use 'Like' or 'Any' operators with number filters";
					return false;
				}
				if (!IsDigit(filterStrTextBox.Text.Trim())) 
				{
					errorMessage.Text = string.Format("* Only numbers are allowed with {0} column",FilterColumnsListSelectedText);
					return false;
				}
			}
			else if (filterSelected == TypeCode.Boolean.ToString())
			{
				if (filterOperaterList.SelectedValue == " Like " ||
					filterOperaterList.SelectedValue == " Any " ||
					filterOperaterList.SelectedValue == " > " || 
					filterOperaterList.SelectedValue == " < ")
				{
					errorMessage.Text = "* Cannot use 'Like', 'Any', '>' or '<' operators with boolean filters";
					return false;
				}
				if (!IsBoolean(filterStrTextBox.Text.Trim())) 
				{
					errorMessage.Text = string.Format("* Only true/false are allowed with {0} column",FilterColumnsListSelectedText);
					return false;
				}
			}
			else if (filterSelected == TypeCode.DateTime.ToString())
			{
				if (filterOperaterList.SelectedValue == " Like " || 
					filterOperaterList.SelectedValue == " Any ")
				{
					errorMessage.Text = "* Cannot use 'Like' or 'Any' operators with date filters";
					return false;
				}
				if (!Utility.IsDate(filterStrTextBox.Text.Trim())) 
				{
					errorMessage.Text = string.Format("* Only dates 'mm/dd/yyyy' are allowed with {0} column",FilterColumnsListSelectedText);

					return false;
				}
			}
			else 
			{
				// Text columns allow > and < only when the value is all digits.
				if (filterOperaterList.SelectedValue == " > " || 
					filterOperaterList.SelectedValue == " < ")
				{
					if (!IsDigit(filterStrTextBox.Text.Trim())) 
					{
						errorMessage.Text = "* Cannot use '>' or '<' operators with text filters";
						return false;
					}
				}
			}

			return true;

		}

		/// <summary>
		///		syntax validation of filter string's type int
		/// </summary>
		private bool IsDigit(string s)
		{
			// An empty string passes, but the caller has already rejected blank text.
			for (int i = 0; i < s.Length; i++)
			{
				if (!Char.IsDigit(s,i)) 
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		///		syntax validation of filter string's type bool
		/// </summary>
		private bool IsBoolean(string s)
		{
			try
			{
				// Only "true" or "false", in any case and with surrounding spaces, parse without
				// throwing.
				bool i = Convert.ToBoolean(s);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion
		/// <summary>
		/// Called by page to show error message
		/// </summary>
		/// <param name="errorMessage"></param>
		public void DisplayErrorMessage(string errorMessage) 
		{
			this.errorMessage.Text = errorMessage;
			this.errorMessage.Visible = true; 
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			filterButton.CausesValidation = false;		
			resetButton.CausesValidation = false;		
			// The message is hidden on each load and shown again only by a failed validation or
			// DisplayErrorMessage.
			errorMessage.Visible = false;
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
			filterButton.ServerClick += new System.EventHandler(this.filterButton_ServerClick);
			resetButton.ServerClick += new System.EventHandler(this.resetButton_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		
		}
		#endregion
		/// <summary>
		/// Public property used by page to get the selected logically operator
		/// </summary>
		private ViewProperties.FilterOperand filterOperand = ViewProperties.FilterOperand.Equals;
		public ViewProperties.FilterOperand FilterOperand { get {return filterOperand;} }

		#region Public Properties
		/// <summary>
		/// Visible State 
		/// </summary>
		public bool IsPanelFilterVisible 
		{
			get { return panelFilter.Visible; }
			set { panelFilter.Visible = value; }
		}

		/// <summary>
		/// Returns data source to populate 'Filter Columns' drop down List
		/// </summary>
		public ArrayList FilterColumnsDataSource 
		{
			set 
			{
				filterColumnsList.DataSource = value;
				filterColumnsList.DataTextField = "Text";
				filterColumnsList.DataValueField = "Value";
				filterColumnsList.DataBind();
			}
		}

		/// <summary>
		/// Returns 'Filter Columns' drop down List
		/// </summary>
		public System.Web.UI.WebControls.DropDownList FilterColumnsList
		{
			get {return filterColumnsList;}
		}
		/// <summary>
		/// Returns selected row from List
		/// </summary>
		public string FilterColumnsListSelectedText
		{
			// Empty when nothing is selected, which validation treats as no column chosen.
			get {return filterColumnsList == null || filterColumnsList.SelectedItem == null ? "" : filterColumnsList.SelectedItem.Text;}
		}

		/// <summary>
		/// Returns selected row from List
		/// </summary>
		public string FilterOperaterListSelectedText
		{
			get {return filterOperaterList == null ? "" : filterOperaterList.SelectedItem.Text;}
		}

		/// <summary>
		/// Returns search string
		/// </summary>
		public string FilterStrTextBox
		{
			get {return filterStrTextBox.Text;}
		}

		/// <summary>
		/// Reset Handler. Reset Filter
		/// </summary>
		private void resetButton_ServerClick(object sender, System.EventArgs e)
		{
			if (FilterCallBack == null) return;
			// Reset keeps the selected column and clears only operator and value, then lets the
			// page rebind.
			filterOperaterList.SelectedValue = "0";
			filterStrTextBox.Text = "";
			FilterCallBack();
		}

		#endregion Public Properties

	}
}
