/*
 * Shows a delete confirmation for one character and deletes it on submit. Page_Load rebuilds the
 * character from characterID on every request, so it exists again on postback when the submit
 * handler runs. The labels are filled only on the first request. Both buttons return to the
 * character list page.
 */
namespace Admin.Controls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using Brilabex.Admin.Framework;

	/// <summary>
	///		Summary description for CharacterDelete.
	/// </summary>
	public class CharacterDelete : BaseAdmin
	{
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.Label lblCategory;
		

		protected System.Web.UI.WebControls.Label lblDeleteConfirm;
		/// <summary>
		/// Only a value above 0 makes GetCharacter load a character. With the default 0, character
		/// stays null and ShowPage is skipped.
		/// </summary>
		public int characterID = 0;
		protected System.Web.UI.WebControls.Label lblTitle;
		private Brilabex.Admin.Biz.Entity.Character character;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button btnCancel;

		protected System.Web.UI.HtmlControls.HtmlTable table1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			GetCharacter();
			if(!IsPostBack)
			{
				if(character!=null)
				{
					ShowPage();
				}
			}
		}

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			CharacterService.DeleteCharacter(character, adminUser);
			Response.Redirect(Request.ApplicationPath + "/Character/Character.aspx");
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(Request.ApplicationPath + "/Character/Character.aspx");
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The base call registers BaseAdmin's Load handler after this class's handler, so
			// adminUser is set after this Page_Load but before the button click handlers run.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void GetCharacter()
		{
			if(characterID > 0)
			{
				character= new Character(this.characterID);
			}
		}

				/// <summary>
		/// ShowPage
		/// </summary>
		protected void ShowPage()
		{
			// A character without a category leaves all three labels as they are.
			if(character != null && character.CharacterCategory != null)
			{
				lblName.Text = character.Name;
				lblCategory.Text = character.CharacterCategory.Name;
				lblDeleteConfirm.Text = "Delete Confirmation";
			}
		}
	}
}
