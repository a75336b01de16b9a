/*
 * Code-behind for a page with an empty load handler; everything it shows comes from its markup
 * alone.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Priremex.BrilaBex.DataAccess;

/// <summary>
/// Summary description for EmailFormat.
/// </summary>
public class EmailFormat : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {

    }
}
