using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Biz.Entity;


namespace Admin.Controls
{
	/// <summary>
	///		Summary description for CharacterMappingDelete.
	/// </summary>
	public class CharacterMappingDelete : BaseAdmin
	{

		protected System.Web.UI.WebControls.Label deleteConfirm;
		protected System.Web.UI.WebControls.Label txtFreeFormJobTitle;
		protected System.Web.UI.WebControls.Label txtCurrentMapped;
		protected System.Web.UI.WebControls.Button btnRemoveMapping;
		protected System.Web.UI.WebControls.Button btnRemoveJobTitle;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlTable table1;
	
		/// <summary>
		/// The hosting page must set this on every request, postbacks included, because each button
		/// handler reads it.
		/// </summary>
		public FreeFormCharacter freeFormCharacter;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// Labels are filled only on first load; view state carries their text through the
			// postback a button causes.
			if (!IsPostBack)
			{
				if (null != freeFormCharacter)
				{
					ShowPage();
				}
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
			this.btnRemoveMapping.Click += new System.EventHandler(this.btnRemoveMapping_Click);
			this.btnRemoveJobTitle.Click += new System.EventHandler(this.btnRemoveJobTitle_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnRemoveMapping_Click(object sender, System.EventArgs e)
		{
			// This clears only the mapping and keeps the free-form title, unlike the remove-title
			// button below.
			CharacterService.UpdateFreeFormCharacterMapping(freeFormCharacter.ID,0, adminUser);  // zero is DB NULL
			BackToDisp();
		}

		private void btnRemoveJobTitle_Click(object sender, System.EventArgs e)
		{
			CharacterService.DeleteFreeFormCharacter(freeFormCharacter, adminUser);
			BackToDisp();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			BackToDisp();
		}

		protected void ShowPage()
		{
			deleteConfirm.Text = "Delete Confirmation";
			txtFreeFormJobTitle.Text =  freeFormCharacter.Name;

			// The remove-mapping button appears only when a mapping exists; otherwise its markup
			// visibility stays as it is.
			if (null != freeFormCharacter.MappedCharacter)
			{
                            txtCurrentMapped.Text = freeFormCharacter.MappedCharacter.Name;
                            btnRemoveMapping.Visible = true;
			}
		}

		/// <summary>
		/// Response.Redirect ends the request, so nothing placed after a BackToDisp call runs.
		/// </summary>
		private void BackToDisp()
		{
			// back to the original page
			Response.Redirect(Request.ApplicationPath + "/Character/CharacterMapping.aspx");
		}

	}
}
