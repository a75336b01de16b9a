/*
 * User control listing all free-form job titles in a paged grid, with links to add, edit and
 * delete mappings. The list is fetched once on first load and cached in Session["JobTitle"];
 * page-change postbacks read it back from the session instead of querying again. OnPreRender binds
 * whatever list this request ended up with.
 */
using System;
using System.Web.UI.WebControls;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Framework;


namespace Admin.Controls
{
	/// <summary>
	///		Summary description for JobTitleMapping.
	/// </summary>
	public class JobTitleMapping : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Button cmdPrev;
		protected System.Web.UI.WebControls.Button cmdNext;
		protected System.Web.UI.WebControls.Label lblCurrentPage;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button btnAddNew;
		protected System.Web.UI.WebControls.Label message;

		/// <summary>
		/// Null on postbacks unless paging restored it from the session.
		/// </summary>
		private FreeFormJobTitles  jobTitles = null;

		#region Page_Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			DataGrid1.PageSize = Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));

			if (!IsPostBack)
			{
				GetData();
			}
		}
		#endregion


		#region Protected Method

		private void btnAddNew_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Request.ApplicationPath + "/Job/JobTitleMappingAdd.aspx");
		}

		#endregion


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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.DataGrid1.ItemCommand += new DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Protected Method
		/// <summary>
		/// When the list is null or empty, which includes every postback other than paging, the
		/// grid is not rebound and the no-results message is set.
		/// </summary>
		protected override void OnPreRender(System.EventArgs e)
		{
			message.Text = "";

			if (jobTitles != null && jobTitles.Count > 0)
			{
				DataGrid1.DataSource = jobTitles;
				DataGrid1.DataBind();
			}
			else
				message.Text = "No Results Found.";

			base.OnPreRender (e);

		}

		protected void GetData()
		{
			jobTitles =  JobTitleService.GetAllFreeFormJobTitles();
			// The session copy lives under the key "JobTitle" for the user's whole session; paging
			// depends on it still being there.
			Session["JobTitle"] = jobTitles;
		}

		private void BindingFromSession()
		{
			jobTitles = (FreeFormJobTitles)Session["JobTitle"];
		}

		#endregion	



		#region DataGrid1

		private void DataGrid1_ItemCommand(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string strJobID = (string)e.CommandArgument;

			if (strJobID != null && strJobID.Length > 0)
			{
				// Only Edit and Remove lead anywhere; other command names and empty arguments are
				// ignored.
				switch (((LinkButton)e.CommandSource).CommandName)
				{
					case "Edit":
						Response.Redirect(Request.ApplicationPath + "/Job/JobTitleMappingEdit.aspx?FreeFormJobID=" + strJobID);
						break;

					case "Remove":
						Response.Redirect(Request.ApplicationPath + "/Job/JobTitleMappingDelete.aspx?FreeFormJobID=" + strJobID);
						break;
				}
			}
		}



		
		protected void DataGrid1_Page(object sender, DataGridPageChangedEventArgs e)
		{
			// The cached list is restored first so OnPreRender has data to bind at the new page
			// index.
			BindingFromSession();
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
		}
		#endregion	
	}
}
