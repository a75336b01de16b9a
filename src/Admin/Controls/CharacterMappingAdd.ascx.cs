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
	///		Summary description for CharacterMappingAdd.
	/// </summary>
	public class CharacterMappingAdd : BaseAdmin
	{
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.Button submit;
		protected System.Web.UI.WebControls.Button cancel;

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
			this.submit.Click += new System.EventHandler(this.submit_Click);
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label message;
		protected System.Web.UI.HtmlControls.HtmlTable Job;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		private void submit_Click(object sender, System.EventArgs e)
		{
			// The RequiredFieldValidator is checked again on the server because client-side
			// validation can be skipped.
			if (!Page.IsValid) 
			{
				return;
			}
			try
			{
				message.Text = "";
				FreeFormCharacter character = new FreeFormCharacter();
				character.Name = name.Text;
				CharacterService.AddFreeFormCharacter(character, this.adminUser);
			// Response.Redirect ends the request by aborting the thread. The catch below sees that
			// abort and sets the message, but the abort is rethrown when the catch ends, so the
			// redirect still happens.
			this.BackToDisp();
				
			}
			catch(Exception ex)
			{
				// Service errors are shown here and the page stays open with the typed name.
				message.Text = ex.Message;
			}
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			this.BackToDisp();
		}

		/// <summary>
		/// Redirect the page to the search page
		/// </summary>
		private void BackToDisp()
		{
			Response.Redirect(Request.ApplicationPath + "/Character/CharacterMapping.aspx");
		}
		
	}
}
