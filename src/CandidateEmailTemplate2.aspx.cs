/*
 * Code-behind for a page whose load handler does nothing, so the page renders only its markup.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Priremex.BrilaBex.DataAccess;

public class EmailTemplate_CandidateEmailTemplate2 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
