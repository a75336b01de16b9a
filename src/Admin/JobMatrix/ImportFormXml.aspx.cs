using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for ImportFormXml.
	/// </summary>
	public class ImportFormXml : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Controls.Header Header1;
		protected Controls.Navigator menu;
		protected Controls.ImportFromXml ImportFromXml1;
		protected Controls.Footer Footer1;
	
		/// <summary>
		/// Nothing is done here; the page consists of the header, menu, import control and footer.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
		}

	}
}
