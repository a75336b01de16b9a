using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Admin
{
    /// <summary>
    /// Admin landing page. ASP.NET binds Header1, menu and Footer1 to the page controls that have
    /// the same IDs.
    /// </summary>
    public class AdminIndex : System.Web.UI.Page
    {
        protected Admin.Controls.Header Header1;
        protected Admin.Controls.Navigator menu;
        protected Admin.Controls.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
