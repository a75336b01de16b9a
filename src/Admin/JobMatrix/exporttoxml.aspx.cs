namespace Admin.JobMatrix 
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Data.SqlClient;
	/// <summary>
	/// Page hosting the export to XML control.
	/// </summary>
	public class ExportToXml : System.Web.UI.Page
	{
		#region

		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Admin.Controls.Header Header1;
		protected Admin.Controls.Navigator menu;
		protected Admin.Controls.ExportToXml ExportToXml1;
		protected Admin.Controls.Footer Footer1;

		#endregion

		#region Page Event Handlers
		/// <summary>
		/// Handles the page load.
		/// </summary>
		/// <param name="sender">The object that sent the event</param>
		/// <param name="e">Event argument containing parameter list for event</param>
		protected void Page_Load(object sender, EventArgs e)
		{
		}

		#endregion

	}
}
