namespace Admin.Controls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
    using Brilabex.Admin.Biz.Service;
	using Brilabex.Admin.Framework;

	/// <summary>
	///		Lists the free form character mappings.
	/// </summary>
	public class CharacterMapping : System.Web.UI.UserControl
	{
        #region Fields

        protected System.Web.UI.WebControls.Button cmdPrev;
        protected System.Web.UI.WebControls.Button cmdNext;
        protected System.Web.UI.WebControls.Label lblCurrentPage;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Button btnAddNew;
        protected System.Web.UI.WebControls.Label message;
        
		// freeFormCharacters is used to get the Character data to display.
        private FreeFormCharacters freeFormCharacters;

		#endregion Fields
		#region Events
            
        private void Page_Load(object sender, System.EventArgs e)
		{
            // The setting must parse as a short; a missing or non-numeric value throws here.
            this.DataGrid1.PageSize = Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));

            // Data is loaded on every request, not only the first, so paging and commands always
            // work against fresh data.
            this.GetData();
			if(!this.IsPostBack)
			{
                
			}
		}
        
        /// <summary>
        /// This method goes to the CharacterMappingAdd.aspx to make a new free form character mapping.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnAddNew_Click(object sender, System.EventArgs e)
        {            
            HttpResponse response = this.Response;
            response.Redirect(Request.ApplicationPath + "/Character/CharacterMappingAdd.aspx");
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
		///		Design the UI.
		/// </summary>
		private void InitializeComponent()
		{
            this.DataGrid1.ItemCommand += new DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#endregion Events
		#region Overridden Methods
		/// <summary>
		/// This method overrides the PreRender of the page.
		/// </summary>
		/// <param name="e">e</param>
		protected override void OnPreRender(EventArgs e)
		{
			// The message is cleared first so that the "No Results Found." text from an earlier
			// request does not stay after results return.
			this.message.Text = "";
      
			// Binding is done in PreRender, after event handlers such as paging have set
			// CurrentPageIndex, so the grid shows the page that was chosen.
			if(this.freeFormCharacters != null && this.freeFormCharacters.Count>0)
			{
				this.DataGrid1.DataSource = this.freeFormCharacters;
				this.DataGrid1.DataBind();
			}
			else
			{
				this.message.Text = "No Results Found.";
			}
			base.OnPreRender(e);
		}
		#endregion Overridden Methods

		#region Methods
		/// <summary>
		/// This method gets the data to display by calling CharacterService.GetAllFreeFormCharacters().
		/// </summary>
		protected void GetData()
		{
            this.freeFormCharacters = CharacterService.GetAllFreeFormCharacters();
		}

		/// <summary>
		/// This is custom DataGrid. 
		/// There is a onClick, Edit and Delete on the DataGrid's rows. 
		/// This method will process on Edit and Delete event.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void DataGrid1_ItemCommand(object sender, DataGridCommandEventArgs e)
		{
			// this is an event that handles Edit & Remove.
			// find the ID
			string userid = (string)e.CommandArgument;
			// An empty or null argument does nothing, and so does any command name other than Edit
			// or Remove.
			if((userid != null) && (userid.Length > 0))
			{
				LinkButton lb = (LinkButton)e.CommandSource;
				string action = lb.CommandName;
				if(action != null)
				{
					switch(action)
					{
						case "Edit":
                            // Response.Redirect ends the request here, so the break is not
                            // reached.
                            Response.Redirect(Request.ApplicationPath + "/Character/CharacterMappingEdit.aspx?FreeFormCharacterID=" + userid);
							break;

						case "Remove":
                            Response.Redirect(Request.ApplicationPath + "/Character/CharacterMappingDelete.aspx?FreeFormCharacterID=" + userid);
							break;
					}
				}
			}
		}

        /// <summary>
        /// Changes the grid page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DataGrid1_Page(object sender, DataGridPageChangedEventArgs e) 
		{ 
      
			// Set currentPageIndex to the page the user clicked. 
			this.DataGrid1.CurrentPageIndex = e.NewPageIndex; 

		}
		#endregion Methods
	}
}
