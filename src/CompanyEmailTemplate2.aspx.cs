using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

/// <summary>
/// Summary description for EmailTemplate_CompanyEmailTemplate2.
/// </summary>
public class EmailTemplate_CompanyEmailTemplate2 : System.Web.UI.Page
{


	/// <summary>
	/// The handler is empty; the page renders from its markup alone.
	/// </summary>
	protected void Page_Load(object sender, System.EventArgs e)
	{
	}
}
