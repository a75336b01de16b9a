using System;

namespace Admin
{
	/// <summary>
	/// Summary description for EmailFormat.
	/// </summary>
	public class EmailFormat : System.Web.UI.Page
	{
		/// <summary>
		/// Nothing runs on load; the page is handled entirely by its markup.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

     
	}
}
