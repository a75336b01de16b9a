namespace Admin.CompanyRegistration
{
	using System;
    using Admin;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Infragistics.WebUI.UltraWebTab;	

    /// <summary>
    /// Page for registering a new company.
    /// </summary>
    public class NewRegistration : System.Web.UI.Page
    {
        #region fields
        protected Admin.Controls.Navigator menu;
        #endregion

        #region Event Handler

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Any value other than "false", a missing one included, keeps the full menu.
            if (Convert.ToString(Session["SeniorAdmin"]) == "false")
            {
                menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
            }

            
				// Registers a hidden postback-source field naming btnNext on every request,
				// postbacks included.
				Page.ClientScript.RegisterHiddenField(postEventSourceID, "btnNext");
        }
        #endregion

        #region Web Form Designer generated code

        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        #region InitializeComponent

        private void InitializeComponent()
        {
           this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion		
        #endregion

        private void btnNext_Click(object sender, System.EventArgs e)
        {
        }
    }
}
