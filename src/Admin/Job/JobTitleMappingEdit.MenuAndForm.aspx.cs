namespace Admin.Job {
	using System;
	using Brilabex.Admin.Biz.Entity;

	/// <summary>
	/// Summary description for JobTitleMappingEdit.
	/// </summary>
	public partial class JobTitleMappingEdit : System.Web.UI.Page {
		// The page's menu and form; its control and load code are in JobTitleMappingEdit.aspx.cs.
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

	}
}
