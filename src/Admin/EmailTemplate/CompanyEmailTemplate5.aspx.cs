using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.EmailTemplate
{
	/// <summary>
	/// Summary description for CompanyEmailTemplate5.
	/// </summary>
	public class CompanyEmailTemplate5 : System.Web.UI.Page
	{
  
    #region Event Handler
    /// <summary>
    /// This page has no server-side logic.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}
    #endregion
	}
}
