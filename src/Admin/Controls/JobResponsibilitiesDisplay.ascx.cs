/*
 * Shows the job responsibilities for the job whose ID is in Session["JobID"], and sends edit,
 * remove and add actions to other pages. Page_Load parses the ID and calls GetData on every
 * request, and GetData stores the list in results. OnPreRender then binds the grid from results or
 * shows a no-data message. Grid commands and the add button pass the chosen responsibility to the
 * next page through Session["ResponsibilityID"] before redirecting.
 */
namespace Admin.Controls
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using SciRec.CommonClasses;

	/// <summary>
	///		Summary description for JobResponsibilitiesDisplay1.
	/// </summary>

	public class JobResponsibilitiesDisplay1 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		protected System.Web.UI.WebControls.Label lblNoFound;
		public int JobID = 0;
		
	
		private JobResponsibilities results;
		protected System.Web.UI.WebControls.Button btnAddNew;

	
		/// <summary>
		/// Both branches do the same work, so the list is reloaded on every request, postbacks
		/// included; Int32.Parse throws if the session value is missing or is not a whole number.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if(!IsPostBack)
			{
				JobID = Int32.Parse((string)Session["JobID"]);
				GetData();
			}	
			else
			{
				JobID = Int32.Parse((string)Session["JobID"]);
				GetData();
			}
		}
		

		protected override void OnPreRender(EventArgs e)
		{
			lblNoFound.Text = "";
			// results stays null when Page_Load has loaded nothing; null and an empty list both
			// fall to the message branch.
			if(results != null && results.Count > 0)
			{
				DataGrid1.DataSource			= results;
				DataGrid1.DataBind();
			}
			else
			{
				// Binding null clears any rows left over from an earlier render.
				DataGrid1.DataSource			= null;
				DataGrid1.DataBind();

				lblNoFound.Text				= "No Data Found!";
			}
			base.OnPreRender (e);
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
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		protected void GetData()
		{
			results					= JobResponsibilityService.GetJobResponsibilities(JobID);
		}
			

		#region DataGrid1_ItemCommand
		private void DataGrid1_ItemCommand(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string strCurrentID = (string)e.CommandArgument;
			if (strCurrentID != null && strCurrentID.Length > 0)
			{	
				// Set before the redirect so the target page can read which row was chosen; the
				// value is stored even for command names the switch does not handle.
				Session["ResponsibilityID"] = strCurrentID;

				string strCommand = ((LinkButton)e.CommandSource).CommandName;
				switch (strCommand)
				{
					case "Edit":
						Response.Redirect(Request.ApplicationPath + "/Job/JobResponsibilityEdit.aspx");	
						break;
					case "Remove":
						Response.Redirect(Request.ApplicationPath + "/Job/JobRespDelete.aspx");
						break;

				}
			}
		}

		#endregion

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void btnAddNew_Click(object sender, System.EventArgs e)
		{
			// An empty ID, instead of a row's ID, goes to the same edit page that "Edit" uses.
			Session["ResponsibilityID"] = "";
			Response.Redirect(Request.ApplicationPath + "/Job/JobResponsibilityEdit.aspx");	
		}
	}
}
