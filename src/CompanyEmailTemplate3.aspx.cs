/*
 * A page class whose load handler is empty, so it adds no server-side logic of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.UltraWebTab;

/// <summary>
/// Company e-mail template page 3.
/// </summary>
public class EmailTemplate_CompanyEmailTemplate3 : System.Web.UI.Page
{
	protected void Page_Load(object sender, System.EventArgs e)
	{ 
	
	}
}
