using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Priremex.SciRec.DataAccess;


namespace Admin
{
    /// <summary>
    /// Page whose fields bind by ID to its markup controls. Page_Load does no work, so nothing here
    /// supplies GridView1 with data.
    /// </summary>
    public class Companion : System.Web.UI.Page
    {
        protected String connectString;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Admin.Controls.Navigator menu;
        protected System.Web.UI.WebControls.GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        
    }
}
