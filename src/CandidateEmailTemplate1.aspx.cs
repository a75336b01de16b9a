using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

/// <summary>
/// Summary description for EmailTemplate_CandidateEmailTemplate1.
/// </summary>
public class EmailTemplate_CandidateEmailTemplate1 : System.Web.UI.Page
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
