using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Microsoft.ApplicationBlocks.Data;
using Admin.Controls;

namespace Admin.Character
{
	/// <summary>
	/// Summary description for CharacterDelete.
	/// </summary>
	public class CharacterDelete : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Navigator menu;
		protected Admin.Controls.CharacterDelete CharacterDelete1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			string strCharacterID = Request.QueryString["CharacterID"];

			// The ID is passed to the control only when present; a value that is not an integer
			// makes int.Parse throw.
			if (strCharacterID != null && strCharacterID.Length > 0)
			{
				CharacterDelete1.characterID = int.Parse(strCharacterID);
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
