using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin.Controls;

namespace Admin.CompanyRegistration
{
    /// <summary>
    /// Page with only the navigator menu wired. A SeniorAdmin session value of "false" gives the
    /// lite menu.
    /// </summary>
    public class UpdateUser : System.Web.UI.Page
    {
        #region Event Handler

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (Convert.ToString(Session["SeniorAdmin"]) == "false")
            {
                menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
            }

        }

        #endregion



        #region Web Form Designer generated code

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        protected Admin.Controls.Navigator menu;
}
}
