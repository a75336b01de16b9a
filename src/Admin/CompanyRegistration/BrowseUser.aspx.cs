namespace Admin.CompanyRegistration
{
	using System;
    using Admin;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Page for browsing users.
	/// </summary>
	public class BrowseUser : System.Web.UI.Page
	{

        #region fields
        protected Admin.Controls.Navigator menu;
        #endregion

        #region Event Handler

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Staff whose SeniorAdmin flag is "false" get the reduced menu; a missing session
            // value keeps the full one.
            if (Convert.ToString(Session["SeniorAdmin"]) == "false")
            {
                menu.SourceFile = "~/Controls/NavigatorMenuLite.xml";
            }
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


	}
}
