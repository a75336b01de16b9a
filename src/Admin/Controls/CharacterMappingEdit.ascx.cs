namespace Admin.Controls
{
	using System;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Framework;

	/// <summary>
	///		Summary description for CharacterMappingEdit.
	/// </summary>
	public class CharacterMappingEdit : BaseAdmin
	{
		protected System.Web.UI.WebControls.Label txtCurrentMapped;
		protected System.Web.UI.WebControls.Label	lblJobSpecialtySelect;
		protected System.Web.UI.WebControls.DropDownList ddlJobSpecialtySelect;
		protected System.Web.UI.WebControls.TextBox txtKeyWords;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Label lblNoFound;
		protected System.Web.UI.WebControls.Label txtFreeFormCharacter;

		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		Brilabex.Admin.Biz.Entity.Characters characters;
		public Brilabex.Admin.Biz.Entity.FreeFormCharacter FreeFormCharacter;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Page size is read from the "Admin.PageSize" setting on every request, so paging
			// stays consistent across postbacks.
			this.DataGrid1.PageSize = Convert.ToInt16( Brilabex.Admin.Framework.Environment.GetSetting( "Admin.PageSize" ) ) ;

			// Put user code to initialize the page here
			if ( !IsPostBack )
			{
				if( null != FreeFormCharacter )
				{
					this.txtFreeFormCharacter.Text = FreeFormCharacter.Name;
		
					// The mapped master character's name, when present, is shown as the current
					// mapping.
					if ( null != FreeFormCharacter.MappedCharacter )
					{
						this.txtCurrentMapped.Text = FreeFormCharacter.MappedCharacter.Name;
					}
					GetDataFromDB();
				}
			}
		}


		/// <summary>
		/// Binding happens here rather than in Load so that characters loaded by GetDataFromDB or
		/// restored by paging are both bound once.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{	 
			this.lblNoFound.Text = "";
			// An empty or missing list binds the grid to nothing and shows the not-found text
			// instead.
			if(this.characters != null && this.characters.Count > 0)
			{
				this.DataGrid1.DataSource = this.characters;
				this.DataGrid1.DataBind();
			}
			else
			{
				this.DataGrid1.DataSource = null;
				this.DataGrid1.DataBind();

				this.lblNoFound.Text = "No Results Found.";
			}
			 
			base.OnPreRender (e);
		}
		/// <summary>
		/// Loads all master characters and caches them in session so paging can rebind without
		/// another database call.
		/// </summary>
		protected void GetDataFromDB()
		{
			this.characters = Brilabex.Admin.Biz.Service.CharacterService.GetAllCharacters();
                        Session["MasterCharacters"] = this.characters;
		}

		
		/// <summary>
		/// This event is raised when the LinkButton is clicked.
		/// </summary>
		private void DataGrid1_ItemCommand(object sender, DataGridCommandEventArgs e)
		{
			string characterID = (string)e.CommandArgument;
			// Rows with an empty command argument are ignored; int.Parse assumes a numeric
			// character ID otherwise.
			if( null != characterID && characterID.Length > 0 )
			{
				// Check the command name to find out what needs to be done.
				string commandName = ((LinkButton)e.CommandSource).CommandName;
				switch( commandName )
				{
					case "Edit":

						// SaveMapping redirects itself, so the BacktoDisp call after it does not
						// run in practice.
						SaveMapping( int.Parse( characterID ) );
						BacktoDisp();
						break;

					default:
						break;
				}
			}
		}







		protected void ResetPaging() 
		{
			DataGrid1.CurrentPageIndex = 0; 
		}

		protected void DataGrid1_PageIndexChanged(object sender, DataGridPageChangedEventArgs e)
		{
			// The list is restored from session before the page index changes, so OnPreRender has
			// data to bind.
			BindingFromSession();
			this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
		}

		private void BindingFromSession()
		{
			this.characters = (Brilabex.Admin.Biz.Entity.Characters)Session["MasterCharacters"]; 
		}

		/// <summary>
		/// Requires FreeFormCharacter to be set by the host page; it supplies the free-form ID
		/// being remapped.
		/// </summary>
		private void SaveMapping(int masterCharacterID)
		{
			CharacterService.UpdateFreeFormCharacterMapping( FreeFormCharacter.ID, masterCharacterID, adminUser ) ;
			BacktoDisp() ;
		}
		
		private void BacktoDisp()
		{
			Response.Redirect( Request.ApplicationPath + "/Character/CharacterMapping.aspx") ;
		}

		#region Web Form Designer generated code
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>

		protected override void OnInit(EventArgs e)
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

			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		
	}
}
