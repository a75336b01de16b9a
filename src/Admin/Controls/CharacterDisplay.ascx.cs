/*
 * Lists every character in a paged grid whose Edit, Remove and Add New actions redirect to the
 * character pages. The first request loads the full list from CharacterService and keeps it in
 * session under MasterCharacters, and DataGrid1_Page restores it from there. OnPreRender binds
 * whatever results holds at that point, so DataGrid1_Page only needs to set results and the page
 * index.
 */
namespace Admin.Controls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Service;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Framework;
	using System.Web.UI;
	using System.Web.SessionState;

	/// <summary>
	///		Summary description for CharacterDisplay.
	/// </summary>
	public class CharacterDisplay : System.Web.UI.UserControl
    {
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label lblNoFound;
		private Brilabex.Admin.Biz.Entity.Characters results;
		protected System.Web.UI.WebControls.Button btnAddNew;
	
		/// <summary>
		/// For the first call from page load
		/// </summary>
		/// <param name="sender">default</param>
		/// <param name="e">default</param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			DataGrid1.PageSize = Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));

			if (!IsPostBack)
			{
				GetData();
			}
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
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		protected override void OnPreRender(EventArgs e)
		{
			lblNoFound.Text = "";
			// results is set only by GetData or BindingFromSession, so on a postback through any
			// other handler it is null and the grid is cleared with the no-results message.
			if (results != null && results.Count > 0)
			{
				DataGrid1.DataSource=results;
				DataGrid1.DataBind();	
			}
			else
			{
				DataGrid1.DataSource=null;
				DataGrid1.DataBind();	
				lblNoFound.Text = "No Results Found.";
			}
			base.OnPreRender(e);
		}
	
		protected void GetData()
		{			
			results = Brilabex.Admin.Biz.Service.CharacterService.GetAllCharacters();
			// The session copy lets paging rebind without calling the service again.
			Session["MasterCharacters"] = results;
		}

		private void DataGrid1_ItemCommand(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string url="";
			string userID = ((string)e.CommandArgument);
			if (userID != null && userID.Length > 0)
			{
				// The command source is cast to LinkButton, so the grid's Edit and Remove buttons
				// have to be link buttons.
				switch (((LinkButton)e.CommandSource).CommandName)
				{
					case "Edit" :         	
						url=Request.ApplicationPath +"/Character/CharacterEdit.aspx?CharacterID="+userID;
						// Response.Redirect ends the request here, so the break is not reached.
						Response.Redirect(url);
						break;
						
					case "Remove" : 
						url=Request.ApplicationPath +"/Character/CharacterDelete.aspx?CharacterID="+userID;
						Response.Redirect(url);
						break;
						
					default : break;
				}
			}
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void btnAddNew_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Request.ApplicationPath +"/Character/CharacterEdit.aspx");
			
		}

		protected void DataGrid1_Page(object sender, DataGridPageChangedEventArgs e) 
		{
			BindingFromSession();
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
		}

		private void BindingFromSession()
		{
			results=(Brilabex.Admin.Biz.Entity.Characters)Session["MasterCharacters"];
		}
	}
}
