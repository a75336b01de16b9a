namespace Admin.Controls
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;
	using Brilabex.Admin.Framework;
	using Brilabex.Admin.Framework.AbstractClasses;

    /// <summary>
    ///		Summary description for MappedJobTitles.
    /// </summary>
    public class MappedJobTitles : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Button cmdPrev;
        protected System.Web.UI.WebControls.Button cmdNext;
        protected System.Web.UI.WebControls.Label lblCurrentPage;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Button btnAddNew;
        protected System.Web.UI.WebControls.Label masterJobID;
        protected System.Web.UI.WebControls.Label masterJobTitle;
        protected System.Web.UI.WebControls.Label noFound;

        private FreeFormJobTitles jobTitles;
        public JobTitle masterJob;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // PageSize is set again on every request from the "Admin.PageSize" setting, which must
            // convert to a value that fits a short.
            DataGrid1.PageSize = System.Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));
            if (!IsPostBack)
            {
                // masterJob is public and must be set by the hosting page before Load. If it is
                // null, nothing is fetched and OnPreRender shows "No Results Found.".
                if (masterJob != null)
                {
                    masterJobID.Text = masterJob.ID.ToString();
                    masterJobTitle.Text = masterJob.Name;
                    GetData();
                }

            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region Page Events
        /// <summary>
        /// The grid is bound here on every request. On a postback other than a page change,
        /// jobTitles is still null, so the grid is cleared and the no-results text is shown.
        /// </summary>
        override protected void OnPreRender(EventArgs e)
        {
            noFound.Text = "";

            if (jobTitles != null && jobTitles.Count > 0)
            {
                DataGrid1.DataSource = jobTitles;
                DataGrid1.DataBind();

            }
            else
            {
                DataGrid1.DataSource = null;
                DataGrid1.DataBind();
                noFound.Text = "No Results Found.";

            }
            base.OnPreRender(e);

        }
        #endregion

        #region Data

        protected void GetData()
        {
			jobTitles = JobTitleService.GetMappingJobTitles(masterJob.ID);
			// The list is cached in session so paging postbacks can rebind without calling the
			// service again.
			Session["MappedJobTitles"] = jobTitles;
        }

        protected void DataGrid1_PageIndexChanged(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {

            // The page index must be set before DataBind, or the grid renders the previous page.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            BindingFromSession();

        }

        private void BindingFromSession()
        {
            // The cast gives null when the session entry is absent, and the grid is then left
            // unbound.
            jobTitles = (FreeFormJobTitles)Session["MappedJobTitles"];
            if (jobTitles != null)
            {
                this.DataGrid1.DataSource = jobTitles;
                this.DataGrid1.DataBind();
            }
        }
        #endregion
    }
}
