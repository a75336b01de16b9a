namespace Admin.Job {
	using System;

	/// <summary>
	/// Summary description for candidatelonglist.
	/// </summary>
	public class CandidateLongList : System.Web.UI.Page {
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private void Page_Load(object sender, System.EventArgs e) {
			// Only the exact text "false" in the SeniorAdmin session value switches the menu to the
			// lite version.
			if(Convert.ToString(Session["SeniorAdmin"]) == "false") {
				menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
