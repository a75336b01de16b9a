using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Priremex.SciRec.DataAccess.AdminDAL;
using Admin.Common;

namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for BrowseFFGRW.
	/// </summary>
	public class BrowseFFGRW : System.Web.UI.Page
	{
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.WebControls.DataGrid matrixDataSetDataGrid;
		protected System.Web.UI.WebControls.Label count;
		protected System.Web.UI.HtmlControls.HtmlInputHidden needrefresh;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				int ffCount = 0;
				ArrayList matrixArrayList = JobMatrixDAL.GetFFGRWList(ref ffCount);
				count.Text = ffCount.ToString();
				matrixDataSetDataGrid.DataSource = matrixArrayList;
				matrixDataSetDataGrid.DataBind();
				// The list is cached so paging rebinds from session instead of querying again; the
				// count is only set on first load.
				Session["SESSIONKEY_FFMATRIXLIST"] = matrixArrayList;
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
			this.matrixDataSetDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler(this.DataGrid_PageIndexChanged);
		}
		#endregion

		private void DataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e) 
		{
			matrixDataSetDataGrid.CurrentPageIndex = e.NewPageIndex;
			matrixDataSetDataGrid.DataSource = (System.Collections.ArrayList)Session["SESSIONKEY_FFMATRIXLIST"]; 
		
			matrixDataSetDataGrid.DataBind();
		}

		protected void lnkSubmit_Comand(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			//Ready to refresh defaultjobmatrix.html
			needrefresh.Value="1";

			Admin.Common.CommonFunctions theCompFunc = new Admin.Common.CommonFunctions();
			int adminUserSid = theCompFunc.GetAdminUser().Sid;
			string ffgrwID =  e.CommandArgument.ToString();
			
			string ffID = ffgrwID;
			string ffList = JobMatrixDAL.GetFFListByID(ffID);
			string url="CompareFFGRW.aspx?";
			// The compared IDs come from the database list, and the clicked ID is passed as Type.
			url += "Sids=" + ffList;
			url += "&Type=" + ffgrwID;
			Response.Redirect(url);
		}
	}
}
