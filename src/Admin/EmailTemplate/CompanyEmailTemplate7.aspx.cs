using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.EmailTemplate
{
	/// <summary>
	/// Summary description for CompanyEmailTemplate7.
	/// </summary>
	public class CompanyEmailTemplate7 : System.Web.UI.Page
	{
	

		/// <summary>
		/// The handler is empty; the page renders from its markup alone.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
