using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.Character
{
	/// <summary>
	/// Summary description for CharacterMappingEdit.
	/// </summary>
	public class CharacterMappingEdit : System.Web.UI.Page
	{
		protected Admin.Controls.CharacterMappingEdit CharacterMappingEdit1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		FreeFormCharacter freeFormCharacterObj;

		string sFreeFormCharacterID = Request.QueryString["FreeFormCharacterID"];
    
		// Without an id in the query string the control gets no character and the page shows no
		// record.
		if( sFreeFormCharacterID != null && sFreeFormCharacterID.Length > 0)
		{
      // Int32.Parse throws on a non-numeric id; the null check after it can never be false for a
      // constructor result.
      freeFormCharacterObj = new FreeFormCharacter (Int32.Parse(sFreeFormCharacterID));
      
	  if ( null != freeFormCharacterObj )
        {
        CharacterMappingEdit1.FreeFormCharacter = freeFormCharacterObj;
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
