/*
 * Shows a company's users in a pageable, filterable grid and hands off to the add and update
 * pages. On first load the company sid and name arrive in Context.Items, and the user list is read
 * once by stored procedure. The resulting DataView is kept in Session, so paging and filtering
 * rebind from that cached view rather than from the database. The filter text lives in ViewState
 * between postbacks. Company values travel to the next page through button command arguments and
 * Context.Items before a Server.Transfer.
 */
using System;
using System.Data;

using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using Brilabex.Admin.Framework.DataClasses;
using Parameters = Brilabex.Admin.Framework.DataClasses.Parameters;
using StoredProcedures = Brilabex.Admin.Framework.DataClasses.StoredProcedures;


namespace Admin.Controls
{
	/// <summary>
	///	Summary description for BrowseUsers.
	/// </summary>
	public partial class BrowseUsers : System.Web.UI.UserControl
	{
		
		protected System.Web.UI.WebControls.DropDownList FilterColumnsList;
		protected System.Web.UI.WebControls.DropDownList FilterOperaterList;
		protected System.Web.UI.WebControls.TextBox FilterStrTextBox;
		protected System.Web.UI.WebControls.Button FilterButton;
		protected System.Web.UI.WebControls.Label lblCompanyname;
		protected System.Web.UI.WebControls.Label lblDivision;
		protected System.Web.UI.WebControls.Label lblAddress;
		protected System.Web.UI.WebControls.Label lblAddress2;
		protected System.Web.UI.WebControls.Label lblAddress3;
		protected System.Web.UI.WebControls.Button addUser;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenCompanyUserSid;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenCompanyName;
		protected System.Web.UI.WebControls.DataGrid BrowseUserDataGrid;


		/// <summary>
		/// Starts empty on every request, so handlers that need the active filter reload it from
		/// ViewState["FilterExpression"] first.
		/// </summary>
		private string filterExpression = string.Empty;
		private string companyName = string.Empty;
		private string companySid = string.Empty;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)				
			{
				// These Context.Items entries exist only for the request that transferred here, so
				// they are read only on first load; a missing key throws here.
				lblCompanyname.Text=Context.Items["companyname"].ToString();
				CompanySid		= Context.Items["companysid"].ToString();
				CompanyName		= Context.Items["companyname"].ToString();
				// Packs sid and name as "sid;name", e.g. "12;Name", into the button so AddUser can
				// recover them on a later postback, after Context.Items is gone.
				addUser.CommandArgument = string.Format("{0};{1}", CompanySid, CompanyName);
				this.BindGridFromDB();
			}
			
		}

		public void Page_Grid(Object sender, DataGridPageChangedEventArgs e)
		{
			this.filterExpression = Convert.ToString(ViewState["FilterExpression"]);
			BrowseUserDataGrid.CurrentPageIndex = e.NewPageIndex;
			this.BindGridFromSession();
		}

		private DataView CreateDataSource()
		{
			DataView results = null;
			Parameters.spS_CompanyUsers prmSCompanyUsers = new Parameters.spS_CompanyUsers(true);		
			StoredProcedures.spS_CompanyUsers spSCompanyUsers = new StoredProcedures.spS_CompanyUsers(true);			
			// The company sid is taken from Context.Items again, so this method works only during
			// the first-load request.
			prmSCompanyUsers.Param_companySid = new System.Data.SqlTypes.SqlInt32(System.Convert.ToInt32(Context.Items["companysid"].ToString()));
			prmSCompanyUsers.SetUpConnection("");
			DataSet userlist= new DataSet();
			spSCompanyUsers.Execute(ref prmSCompanyUsers,ref userlist);
			
			if (userlist!= null)
			{		
				results = new DataView(userlist.Tables[0]);
				// Cached per session; BindGridFromSession reuses this same DataView object, so a
				// RowFilter set there stays on it for later requests.
				Session["SESSIONKEY_BROWSEUSERDATAVIEW"] = results;
			}
			return results;
		}

		private void BindGridFromDB()
		{			
			BrowseUserDataGrid.DataSource = this.CreateDataSource();		
			// Must run after DataSource is set, since CreateColumns reads the column names from
			// it.
			StringBuilder sColumnList = this.CreateColumns(BrowseUserDataGrid);			
			BrowseUserDataGrid.DataBind();
			String str = sColumnList.ToString();
			// Each entry keeps its brackets, e.g. "[Email]", so a selected item can be placed
			// straight into a RowFilter expression.
			string[] arrCols = str.Split(new char[]{','});
			FilterColumnsList.DataSource = arrCols;
			FilterColumnsList.DataBind();
			
		}

		private void BindGridFromSession()
		{			
			DataView dv = (DataView) Session["SESSIONKEY_BROWSEUSERDATAVIEW"];
			if (dv != null)
			{
				// An expression the DataView rejects is swallowed, leaving whatever RowFilter the
				// cached view already had; an empty expression clears it.
				if (filterExpression.Length > 0)
				{
					try
					{
						dv.RowFilter = filterExpression;
					}
					catch
					{						
					}	
				}
				else
				{
					dv.RowFilter = "";						
				}	
				BrowseUserDataGrid.DataSource = dv;
				this.CreateColumns(BrowseUserDataGrid);
				BrowseUserDataGrid.DataBind();			
			}

		}		

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
			this.BrowseUserDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.BrowseUserDataGrid_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void FilterButton_Click(object sender, System.EventArgs e)
		{
			if (FilterColumnsList.SelectedItem.Value != "0" && 
				FilterOperaterList.SelectedItem.Value != "0" &&
				FilterStrTextBox.Text.Trim() != string.Empty)
			{
				// Example: column "[Email]", operator "=" and text "o'neil" give
				// "[Email]='o''neil'", where the doubled quote keeps the value inside the literal.
				this.filterExpression = new StringBuilder().Append(FilterColumnsList.SelectedItem.Value).Append(FilterOperaterList.SelectedItem.Value).Append("'").Append(FilterStrTextBox.Text.Replace("'", "''")).Append("'").ToString();
			}			
			// Stored even when empty, so an incomplete filter clears the one saved by an earlier
			// click.
			ViewState["FilterExpression"] = this.filterExpression;
			// Returns to the first page, since the filtered view may have fewer pages than the
			// current index.
			BrowseUserDataGrid.CurrentPageIndex = 0;
			BindGridFromSession();
		}
		

		public StringBuilder CreateColumns(DataGrid oDataGrid)
		{
			StringBuilder column = new StringBuilder();
			// Expects the DataSource to be a DataView; with a null source the method returns null
			// rather than an empty builder.
			DataView oDataView = (DataView) oDataGrid.DataSource;
			if (oDataView == null) return null;

			foreach (DataColumn dc in oDataView.Table.Columns)
			{
				if (column.Length != 0)
				{
					column.Append(",");
				}
				column.AppendFormat("[{0}]", dc.ColumnName);
			}
			return column;
		}

		private void BrowseUserDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The field starts empty on each postback, so the saved filter is reloaded before the
			// new page is bound.
			this.filterExpression = Convert.ToString(ViewState["FilterExpression"]);
			BrowseUserDataGrid.CurrentPageIndex = e.NewPageIndex;
			this.BindGridFromSession();	
		}

		public void UpdateUser(object source, EventArgs e)
		{
			// Each row's link carries "companysid;companyname;companyusersid" in its
			// CommandArgument; the three parts go into Context.Items, which survives
			// Server.Transfer because it stays within the same request.
			LinkButton sender = (LinkButton)source;
			string param = sender.CommandArgument;
			string[] param1 = param.Split(new char[]{';'});


			Context.Items.Add("companysid",param1[0]);
			Context.Items.Add("companyname",param1[1]);
			Context.Items.Add("companyusersid",param1[2]);
			Server.Transfer(Request.ApplicationPath + "/CompanyRegistration/UpdateUser.aspx");


		}
		public void AddUser(object source, EventArgs e)
		{
			// Uses the "sid;name" argument written on first load.
			string param = addUser.CommandArgument;
			string[] param1 = param.Split(new char[]{';'});

			Context.Items.Add("companysid",param1[0]);
			Context.Items.Add("companyname",param1[1]);
			
			Server.Transfer(Request.ApplicationPath + "/CompanyRegistration/AddUser.aspx");
		
		}

		public string CompanySid
		{
			get{return companySid;}
			set
			{
				companySid = value;
			}
		}

		public string CompanyName
		{
			get{return companyName;}
			set
			{
				companyName = value;
			}
		}
	}
}
