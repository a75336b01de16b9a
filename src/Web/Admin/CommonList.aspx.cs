using System;
using System.Web;
using System.Web.Security;
using System.Web.Caching;
using System.Web.Services;
using System.Resources;
using BLL.Admin;
namespace Web.Admin
{
    public partial class CommonList : System.Web.UI.Page
    {
        /// <summary>
        /// No server-side work is done when this page loads.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
