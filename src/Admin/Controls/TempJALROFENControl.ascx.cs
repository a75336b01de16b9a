namespace Admin.Controls
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml.Xsl;
	using SciRec.CommonClasses;

	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using Infragistics.WebUI.UltraWebTab;
	using Brilabex.Admin.Framework;


	/// <summary>
	///		Summary description for TempJALROFENControl.
	/// </summary>
	public class TempJALROFENControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid JALROFENDataGrid;

		/// <summary>
		/// Stored in ViewState so the value survives postbacks. It is appended as-is to the edit
		/// URL, so any extra parameters it carries must start with "&amp;".
		/// </summary>
		public string EditArg
		{
			get
			{
				return ViewState["EditArg"].ToString();
			}
			set
			{
				ViewState["EditArg"] = value;
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

		protected override void OnInit(EventArgs e)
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
			this.JALROFENDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.JALROFENDataGrid_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Setting a new list always returns to the first page and keeps a copy in session, because
		/// paging postbacks rebind from that copy rather than from the caller.
		/// </summary>
		public ArrayList DataSource 
		{
			set 
			{
				JALROFENDataGrid.DataSource = value;
				JALROFENDataGrid.CurrentPageIndex = 0;
				JALROFENDataGrid.DataBind();
				Session["SESSIONKEY_TEMPGRWCONTROL"] = value;
			}
		}

		private void BindGridFromSession()
		{
			object o = Session["SESSIONKEY_TEMPGRWCONTROL"];
			if (o == null) // no matrix metadata in session (e.g. loading up the TempJALROFEN.aspx screen that uses this)
				return;

			ArrayList source = (ArrayList) o;
			if (source != null)
			{
				JALROFENDataGrid.DataSource = source;
				
				// The stored page index can point past the last page of the session list. The
				// retry on page 0 lets a shorter list still render.
				try
				{
					JALROFENDataGrid.DataBind();
				}
				catch
				{
					// Issue with (prev page > this.Count...
					// Reset prev page to 0 and display first page
					JALROFENDataGrid.CurrentPageIndex = 0;
					JALROFENDataGrid.DataBind();
				}
			}
		}

		

		/// <summary>
		/// The grid keeps no data across postbacks, so the new index is set first and then the list
		/// is rebound from session.
		/// </summary>
		private void JALROFENDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			JALROFENDataGrid.CurrentPageIndex = e.NewPageIndex;
			BindGridFromSession();
		}

		public int Count
		{
			get
			{			
				if (JALROFENDataGrid.DataSource == null)
				{
					return 0;
				}
				else 
				{
					return JALROFENDataGrid.Items.Count;
				}
			}
		}

		public DataGridItemCollection GetDataGridItems
		{
			get {return this.JALROFENDataGrid.Items;}
		}

		public int PageSize
		{
			get
			{
				return this.JALROFENDataGrid.PageSize;
			}
			set
			{
				this.JALROFENDataGrid.PageSize = value;
			}
		}

		/// <summary>
		/// Returns one item per property of the first row's type. The text is the property name and
		/// the value is the name plus its TypeCode, e.g. "UpdatedDate" gives "UpdatedDateDateTime".
		/// Returns null when nothing is bound or the list is empty.
		/// </summary>
		public ArrayList ColumnList
		{
			get
			{
				if (JALROFENDataGrid == null || JALROFENDataGrid.DataSource == null ||
					((ArrayList)JALROFENDataGrid.DataSource).Count == 0)
					return null;
				else
				{
					int nCount = 0;

					// Dependency on Name of Class
					System.ComponentModel.PropertyDescriptorCollection props = System.ComponentModel.TypeDescriptor.GetProperties( ((ArrayList)JALROFENDataGrid.DataSource)[0].GetType() );

					ArrayList arrListColumns = new ArrayList(props.Count);
					foreach(System.ComponentModel.PropertyDescriptor p in props)
					{
						bool bPropEnum = false;
						string nameValue = p.Name + Type.GetTypeCode(p.PropertyType).ToString();
						ListItem item = new ListItem(p.Name, nameValue);
						arrListColumns.Add(item);

						nCount++;
					}  
					return arrListColumns;
				}
			}
		}
		
		public void JALROFENDataGrid_OnItemDataBound(object o, DataGridItemEventArgs e)
		{
			TempJALROFEN info = (TempJALROFEN) e.Item.DataItem;
			if (info == null)
				return;
			
			DateTime dt = info.UpdatedDate;

			// showing "January 01, 0001" can be confusing for users
			// replace with empty string to indicate date not available
			string updateDateStr = dt.ToString("MMM dd, yyyy");
			if (dt.Year == 1) 
			{
				updateDateStr = "";
			}
			// Index 12 ties this to the column order in the markup. Reordering columns moves the
			// date into another cell.
			e.Item.Cells[12].Text = updateDateStr;
		}

		/// <summary>
		/// The argument is "sid,type", split at the first comma. For example, "42,3" goes to
		/// EditJALROFEN.aspx?matrixJALROFENSid=42&amp;matrixType=3, followed by EditArg.
		/// </summary>
		protected void lnkEdit_Comand(object sender, CommandEventArgs e)
		{
			object o = e.CommandArgument;
			string arg = o.ToString();
			
			int nchrPos = arg.IndexOf(",");

			string sTempArg1 = arg.Substring(0,nchrPos);

			string sTempArg2 = arg.Substring(nchrPos+1,arg.Length -nchrPos-1);
			  
			string strURL = "EditJALROFEN.aspx?matrixJALROFENSid=" + sTempArg1;

			strURL = strURL + "&matrixType=" + sTempArg2;

			strURL = strURL + EditArg;
				
			Response.Redirect(strURL);	
		}
		
	}


}
