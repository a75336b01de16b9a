/*
 * Lists users in a paged, filterable grid and fills a position dropdown for a company. View and
 * modify links hand the chosen user to other pages through Context.Items and Server.Transfer. It
 * also collects users whose delete checkbox was changed. The grid binds from a DataView stored in
 * Session under "SESSIONKEY_BROWSEUSERSDATAVIEW". DeleteSelected saves the page and filter inputs
 * under "SAVESTATEUSERS".
 */
namespace Admin.Controls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using System.Text;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using SciRec.DBUtils;
	using SciRec.CommonClasses;
	using Brilabex.Admin.Framework;
	using Brilabex.Admin.Framework.AbstractClasses;



	/// <summary>
	///		Summary description for BrowseUsers.
	/// </summary>
	public partial class BrowseUsers : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList DpdPositions;
		protected System.Web.UI.WebControls.ImageButton ModifyImageButton;
		protected System.Web.UI.WebControls.ImageButton DeleteImageButton;
		protected System.Web.UI.WebControls.DataGrid UserListDataGrid;
		protected System.Web.UI.WebControls.Label lbFirstName;
		protected System.Web.UI.WebControls.Panel PanelSearchTitle;
		protected System.Web.UI.WebControls.Panel PanelUpdateSuccessful;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Panel panelBrowse;

		protected Brilabex.Admin.Framework.AbstractClasses.Abstract_Users userService;

		//-------------------------------------------------------------------------------------
		#region " DATA ACCESS & BIND "
		//-------------------------------------------------------------------------------------

		private void BindGrid(DataView dv)
		{
			try
			{
				// Bind the gird
				if (dv!=null)
				{
					// The DataView is shared through Session, so the filter is set or cleared on
					// every bind. Otherwise an old filter would persist.
					if (filterExpression.Length > 0)
					{
						try
						{
							// A RowFilter that is not valid throws. The error is swallowed, and
							// the view keeps its previous filter.
							dv.RowFilter = filterExpression;
							
						}
						catch
						{
							//ignore grammar errors
						}
					}
					else
					{
						dv.RowFilter = "";
					}
					UserListDataGrid.DataSource = dv;
					CreateColumns(UserListDataGrid);
					UserListDataGrid.DataBind();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError (ex);
			}
		}//BindGrid
		//-------------------------------------------------------------------------------------
		#endregion
		//-------------------------------------------------------------------------------------

		#region EVENT HANDLERS

		private void BuildFilterString()
		{
			// Nothing is changed unless column, operator and text are all filled in and neither
			// list shows its "0" placeholder.
			if (FilterColumnsList.SelectedItem.Value!="0" && FilterOperaterList.SelectedItem.Value!="0" && FilterStrTextBox.Text.Trim()!=string.Empty)
			{
				// The operator list elsewhere supplies " Like ", so the comparison ignores case.
				if (FilterOperaterList.SelectedItem.Value.ToLower() == " like ")
				{
					// The added "%" turns a Like filter into a prefix match: text "Sm" on "[name]"
					// gives "[name] Like 'Sm%'". Single quotes are doubled so the text stays one
					// literal.
					filterExpression = new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append("'").Append(FilterStrTextBox.Text.Replace("'", "''")).Append("%'").ToString();
				}
				else
				{
					filterExpression = new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append("'").Append(FilterStrTextBox.Text.Replace("'", "''")).Append("'").ToString();
				}
			}
		}
		
		#endregion
	
		/// <summary>
		/// Rebuilds the dropdown from the positions of the given company and returns how many items
		/// were added, or 0 when there are none. CompanyID must parse as an integer, or Convert
		/// throws.
		/// </summary>
		private int BindPositionDropDown(string CompanyID)
		{
			DpdPositions.Enabled = true;
			// The list is cleared first so that switching companies does not leave positions from
			// the previous company.
			DpdPositions.Items.Clear();

			DataSet ds = CompanyDBUtil.GetCompanyPosition(Convert.ToInt32(CompanyID));

			if (ds.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					ListItem newItem = new ListItem();
					newItem.Value = row["positionSid"].ToString();
					newItem.Text = row["position_description"].ToString();
					DpdPositions.Items.Add (newItem);
				}
				return DpdPositions.Items.Count;
			}
			else
			{
				return 0;
			}
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			UserListDataGrid.CurrentPageIndex = e.NewPageIndex;
			// filterExpression is empty again on every postback, so it is rebuilt here to keep the
			// filter while paging.
			BuildFilterString();
			BindGridFromSession();
		}

		#region " BUTTONS HANDLERS "
		public void ViewDetail(object source, System.EventArgs e)
		{
			LinkButton Ibtn;

			Ibtn=(LinkButton)source;
			string argument = Ibtn.CommandArgument;
			// The argument is split into "usersid;?;type;manualId". Example: "15;x;2;7" sets
			// usersid 15, type 2 and manual id 7. The second part is not read.
			string[] strarr = argument.Split(';');
			this.Context.Items.Add("usersid", strarr[0]);
			// A third part of "1" selects type 1. Any other value selects type 2 and also needs a
			// fourth part. If there are too few parts, the index throws.
			if (strarr[2] == null || (strarr[2]).CompareTo("1") == 0)
			{
				this.Context.Items.Add("type", "1");
			}
			else
			{
				this.Context.Items.Add("type", "2");
				this.Context.Items.Add("manualintelligenceuserid", strarr[3]);
			}
			Server.Transfer(Request.ApplicationPath+"/CompanyRegistration/UserInfo.aspx");
		}

		public void ModifyUser(object source, System.EventArgs e)
		{
			LinkButton Ibtn;

			Ibtn=(LinkButton)source;
			string argument = Ibtn.CommandArgument;
			// The argument has the same layout as in ViewDetail. Only the transfer target differs.
			string[] strarr = argument.Split(';');
			this.Context.Items.Add("usersid", strarr[0]);
			if (strarr[2] == null || (strarr[2]).CompareTo("1") == 0)
			{
				this.Context.Items.Add("type", "1");
			}
			else
			{
				this.Context.Items.Add("type", "2");
				this.Context.Items.Add("manualintelligenceuserid", strarr[3]);
			}
			Server.Transfer(Request.ApplicationPath+"/CompanyRegistration/ModifyUser.aspx");
		}

		/// <summary>
		/// Records a user sid with its new checkbox state only when that state differs from the
		/// isDeleted value in the Session data. The first entry wins for duplicate sids. The method
		/// returns false after reporting any exception.
		/// </summary>
		public bool DeleteSelected(ref Hashtable arrDeleteUsers)
		{
			int rowIndex=0;
			int userSid=0;
			try
			{
				// Build up the dataview for selected pattern collection
				DataView smartPatternDv = (DataView)Session["SESSIONKEY_BROWSEUSERSDATAVIEW"];
				//Get Read Only SmartPattern Data View
				DataView smartPatternDvReadOnly = new DataView(smartPatternDv.Table, "", "UserSid", DataViewRowState.CurrentRows);
				//Get Selected Row
				for (rowIndex=0; rowIndex<UserListDataGrid.Items.Count; rowIndex++)
				{
					DataGridItem dataGridItem = UserListDataGrid.Items[rowIndex];
					Label sidLabel = (Label)dataGridItem.FindControl("userSid");
					CheckBox IsDeleted = (CheckBox)dataGridItem.FindControl("isDeleted");

					// A sid label that is not numeric is looked up as 0.
					if (sidLabel.Text.Length > 0 && GeneralUtil.IsNumeric(sidLabel.Text))
						userSid = System.Convert.ToInt32(sidLabel.Text);
					else
						userSid = 0;

					//get the orginal status of IsDeleted
					DataRowView[] DataRow = smartPatternDvReadOnly.FindRows(userSid);
					if (DataRow.Length >0)
					{
						foreach (DataRowView drv in DataRow)
						{
							bool bOriginalDeletedStatus = Convert.ToBoolean(drv["isDeleted"]);

							//delete item only if its delete status has been changed
							if (IsDeleted.Checked!=bOriginalDeletedStatus)
							{
								//Delete performance improvement: only record items changed their status
								if (!arrDeleteUsers.ContainsKey(userSid))
								{
									arrDeleteUsers.Add(userSid, IsDeleted.Checked);
								}
							}
						}
					}
				}

				// The current page and filter inputs are saved so that a later first load can
				// restore the same view.
				BuildFilterString();
				AdminSessionState pageState = new AdminSessionState(UserListDataGrid.CurrentPageIndex, filterExpression, FilterColumnsList.SelectedIndex, FilterOperaterList.SelectedIndex, FilterStrTextBox.Text);
				Session["SAVESTATEUSERS"] = pageState;
				return true;
			}
			catch(Exception ex)
			{
				ErrorHandler.HandleError (ex);
				return false;
			}
		}//DeleteSelected
		#endregion
	}
}
