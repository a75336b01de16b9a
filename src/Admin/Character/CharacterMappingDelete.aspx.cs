using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
namespace Admin.Character
{
	/// <summary>
	/// Summary description for CharacterMappingDelete.
	/// </summary>
	public class CharacterMappingDelete : System.Web.UI.Page
	{
		
		protected Admin.Controls.CharacterMappingDelete CharacterMappingDelete1;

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

		private void Page_Load(object sender, System.EventArgs e)
		{
			int freeFormCharacterID;
			string ID;
			FreeFormCharacter obj ;
            
			
			// Only a present, non-empty FreeFormCharacterID is used. A non-numeric value makes
			// Convert.ToInt32 throw.
			ID = Request.QueryString["FreeFormCharacterID"];
			if(ID != null && ID.Length>0)
			{
				freeFormCharacterID = Convert.ToInt32(ID); 
				obj = new FreeFormCharacter(freeFormCharacterID);
				// The result of new is never null, so the control always receives the object once
				// the ID parses.
				if(null!=obj)
				{
					CharacterMappingDelete1.freeFormCharacter=obj;			
				}
			}	
		
		}

		
	}
}
