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
	public class BrowseUsers : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList DpdPositions;
		protected System.Web.UI.WebControls.DropDownList FilterColumnsList;
		protected System.Web.UI.WebControls.TextBox FilterStrTextBox;
		protected System.Web.UI.WebControls.Button FilterButton;
		protected System.Web.UI.WebControls.DropDownList FilterOperaterList;
		protected System.Web.UI.WebControls.ImageButton ModifyImageButton;
		protected System.Web.UI.WebControls.ImageButton DeleteImageButton;
		protected System.Web.UI.WebControls.DataGrid UserListDataGrid;
		protected System.Web.UI.WebControls.Label lbFirstName;
		protected System.Web.UI.WebControls.Panel PanelSearchTitle;
		protected System.Web.UI.WebControls.Panel PanelUpdateSuccessful;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Panel panelBrowse;

		private int companySid=0;
		protected Brilabex.Admin.Framework.AbstractClasses.Abstract_Users userService;
		// Task 1.2: Filter Users View
		private string filterExpression = string.Empty;


		/// <summary>
		/// Unlike BrowseCompany, rebinds from the database on every postback and does not clear the
		/// saved state after restoring it.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			AdminSessionState pageState = new AdminSessionState();
			try
			{
				// Convert.ToInt16 throws above 32767 or on non-numeric settings; the exception is
				// caught below.
				UserListDataGrid.PageSize= (int)System.Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));
					
				//if this page is post back from detail and modify page
				if (!IsPostBack)
				{
					DpdPositions.Enabled = false;

					if (Session["SAVESTATEUSERS"] != null)
					{
						pageState = (AdminSessionState)Session["SAVESTATEUSERS"];
						// Restored before any binding so the saved filter applies to the first
						// grid.
						pageState.RestoreUI(ref filterExpression, ref FilterColumnsList, ref FilterOperaterList, ref FilterStrTextBox);
					}

					//if the user is coming with companyName
					if (Request.QueryString["companysid"]!=null)
					{
						//get the position list of this company
						DataSet ds = CompanyDBUtil.BrowseCompanyInfoByCompanySid(int.Parse(Request.QueryString["companysid"]));
						if (ds!=null)
						{
							//clear companyPosition list before try to rebind
							DpdPositions.Items.Clear();
							// The position list is filled only when a company is given; otherwise
							// DpdPositions stays disabled.
							BindPositionDropDown(Request.QueryString["companysid"]);
						}
						//get the list of users of that company position
						BindGridFromDB();
					}
					else
					{
						//get the list of ALL users
						BindGridFromDB();
					}
				}//if (!IsPostBack)
				else
				{
					//get the list of users
					BindGridFromDB();
				}
				//Advanced version of search lead using ADO book 2 page 226
				// 4-17-2007
				pageState.RestoreGridPageNumber(ref UserListDataGrid);
				//Show the message only once after user finish updating
				if (PanelUpdateSuccessful.Visible)
				{
					PanelUpdateSuccessful.Visible = false;
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.HandleError (ex);
			}
		}

		//-------------------------------------------------------------------------------------
		#region " GRID EVENT "
		//-------------------------------------------------------------------------------------
		
		/// <summary>
		/// Handle the paging event
		/// </summary>
		public void Page_Grid (object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e) 
		{
			// Set the index then display the data.
			UserListDataGrid.CurrentPageIndex = e.NewPageIndex;
			BindGridFromSession();
		}

		//-------------------------------------------------------------------------------------
		#endregion
		//-------------------------------------------------------------------------------------
		#region " DATA ACCESS & BIND "
		//-------------------------------------------------------------------------------------
		private DataView CreateDataSource()
		{
			// Caches the user view in session for paging, filtering and DeleteSelected.
			DataSet ds = UserDBUtil.BrowseAllUsersForAdmin();
			DataView dv=null;
			if (ds != null)
			{
				dv = new DataView(ds.Tables[0]);
				Session["SESSIONKEY_BROWSEUSERSDATAVIEW"] = dv;
			}
			return dv;
		}//CreateDataSource

		private void BindGridFromDB()
		{
			DataView dataView = CreateDataSource();

			BindGrid(dataView);
			
			StringBuilder strColumns = CreateColumns(UserListDataGrid);
			
			string columns = strColumns.ToString();
			string[] strList = columns.Split(',');

			FilterColumnsList.DataSource = strList;
			FilterColumnsList.DataBind();
		}

		private void BindGridFromSession()
		{
			DataView dataView = (DataView)Session["SESSIONKEY_BROWSEUSERSDATAVIEW"];

			BindGrid(dataView);
		}

		private void BindGrid(DataView dv)
		{
			try
			{
				// Bind the gird
				if (dv!=null)
				{
					// filterExpression comes from BuildFilterString or the restored session state;
					// otherwise it stays empty.
					if (filterExpression.Length > 0)
					{
						try
						{
							// An invalid expression is ignored and leaves the old RowFilter in
							// effect.
							dv.RowFilter = filterExpression;
							
						}
						catch
						{
							//ignore grammar errors
						}
					}
					else
					{
						// Resets the filter left on the shared session view by an earlier request.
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
		private void FilterButton_Click(object sender, System.EventArgs e)
		{
			//Advanced version of search lead using ADO book 2 page 226
			// 4-17-2007
			UserListDataGrid.CurrentPageIndex = 0;
			BuildFilterString();
			//change the dataview whenever the user input new criteria
			BindGridFromSession();
		}

		private void BuildFilterString()
		{
			if (FilterColumnsList.SelectedItem.Value!="0" && FilterOperaterList.SelectedItem.Value!="0" && FilterStrTextBox.Text.Trim()!=string.Empty)
			{
				// The operator list elsewhere supplies " Like ", and this exact comparison is
				// case-sensitive, so only the value " like " gets the trailing wildcard.
				if (FilterOperaterList.SelectedItem.Value == " like ")
				{
					// Prefix match: "smi" gives [lastname] like 'smi%'.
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
		/// Returns a fixed column list; the grid argument is not used.
		/// </summary>
		public System.Text.StringBuilder CreateColumns(System.Web.UI.WebControls.DataGrid dataGrid)
		{
			// Task 1.2: Filter Users View
			string[] FilterColumns = {"[userSid]","[firstName]","[isactive]","[lastname]","[email]","[position_name]","[position_description]"};
			//source of "isactive" column: [regularUsers].[isFullMember] and
            //    [complimentaryMembers].[isActive] and there is no comlementaryMemberSid column

			StringBuilder strFilterColumns = new StringBuilder(string.Join(",",FilterColumns));
			return strFilterColumns;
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
			this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
			this.UserListDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Fills the position list from the company's positions and returns how many were added, or
		/// 0.
		/// </summary>
		private int BindPositionDropDown(string CompanyID)
		{
			DpdPositions.Enabled = true;
			DpdPositions.Items.Clear();

			DataSet ds = CompanyDBUtil.GetCompanyPosition(Convert.ToInt32(CompanyID));

			// ds is used without a null check, so a null DataSet throws NullReferenceException.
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
			BindGridFromSession();
		}

		#region " BUTTONS HANDLERS "
		/// <summary>
		/// The argument is "sid;x;type;id", with at least three parts; type "1" means a type-1
		/// user, and anything else requires a fourth part for manualintelligenceuserid.
		/// </summary>
		public void ViewDetail(object source, System.EventArgs e)
		{
			LinkButton Ibtn;

			Ibtn=(LinkButton)source;
			string argument = Ibtn.CommandArgument.ToString();
			string[] strarr = argument.Split(';');
			this.Context.Items.Add("usersid", strarr[0]);
			// After Split, strarr[2] is never null; a short argument throws
			// IndexOutOfRangeException instead.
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
			string argument = Ibtn.CommandArgument.ToString();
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
		/// Same rule as the company version: records only the users whose checkbox differs from the
		/// stored isDeleted value, then saves the page and filter state.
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

					if (sidLabel.Text.Length > 0 && GeneralUtil.IsNumeric(sidLabel.Text.ToString()))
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
									arrDeleteUsers.Add(userSid, Convert.ToBoolean(IsDeleted.Checked));
								}
							}
						}
					}
				}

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
