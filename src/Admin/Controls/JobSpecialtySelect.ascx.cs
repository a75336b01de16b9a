/*
 * User control that lists job titles for a chosen functional specialty, optionally narrowed by a
 * keyword, in a paged grid with links to edit, delete, spec and mapping pages. On first load
 * Page_Load fills the specialty dropdown; on later postbacks it reloads the unfiltered titles for
 * the current selection into the jobTitles field. Event handlers, which ASP.NET runs after
 * Page_Load, may replace that list with a keyword search, and OnPreRender binds whatever jobTitles
 * holds last. ViewState["OrgID"] remembers the specialty shown before, so paging restarts when it
 * changes.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;
using Brilabex.Admin.Framework;

namespace Admin.Controls
{
    public class JobSpecialtySelect : System.Web.UI.UserControl
    {
        #region protected Server controls declaration	
        protected System.Web.UI.WebControls.DropDownList ddlJobSpecialtySelect;
        protected System.Web.UI.WebControls.Label lblJobSpecialtySelect;
        protected System.Web.UI.WebControls.Button cmdPrev;
        protected System.Web.UI.WebControls.Button cmdNext;
        protected System.Web.UI.WebControls.Label lblCurrentPage;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Button btnAddNew;
        protected System.Web.UI.WebControls.TextBox txtKeyWords;
        protected System.Web.UI.WebControls.Button btnGo;
        protected System.Web.UI.WebControls.Label lblNoFound;
        #endregion

        /// <summary>
        /// Set only on postbacks, from the dropdown's selected value; it is "-1" when no specialty
        /// is chosen.
        /// </summary>
        private string jobSpecialtyID = "";
        /// <summary>
        /// Public so a hosting page can set it; it is read only while building the control on first
        /// load, and 0 or less means nothing is preselected or loaded.
        /// </summary>
        public int SpecialtyID = 0;
        /// <summary>
        /// Titles to show in this request; when no load or search fills it, OnPreRender binds an
        /// empty grid.
        /// </summary>
        private JobTitles jobTitles = null;

        #region EventHandler
        private void Page_Load(object sender, System.EventArgs e)
        {
            DataGrid1.PageSize = Convert.ToInt16(Brilabex.Admin.Framework.Environment.GetSetting("Admin.PageSize"));

            if (!IsPostBack)
            {
                BuildControl();

                if (ddlJobSpecialtySelect.SelectedValue == "-1")
                    btnAddNew.Visible = false;
            }
            else
            {
                jobSpecialtyID = ddlJobSpecialtySelect.SelectedValue;

                // OrgID holds the specialty shown on the previous request; when it differs, the
                // grid goes back to page 0. Example: OrgID "" (nothing chosen) and a new selection
                // "5" gives "" != "5", so paging resets.
                if (ViewState["OrgID"] != null && ViewState["OrgID"].ToString() != jobSpecialtyID)
                    ResetPaging();

                // Both placeholder items carry "-1", so picking either the prompt or the divider
                // line counts as no specialty.
                if (jobSpecialtyID != "-1".ToString())
                {
                    GetData(Convert.ToInt32(jobSpecialtyID));
                    ViewState["OrgID"] = jobSpecialtyID;
                    btnAddNew.Visible = true;
                }
                else
                {
                    // An empty OrgID makes the next real selection look like a change, so paging
                    // resets then.
                    ViewState["OrgID"] = "";
                    btnAddNew.Visible = false;
                }
            }
        }

        private void btnAddNew_Click(object sender, System.EventArgs e)
        {
            Response.Redirect(Request.ApplicationPath + "/Job/JobTitleEdit.aspx?SpecialtyID=" + jobSpecialtyID);
        }

        /// <summary>
        /// An empty keyword leaves the unfiltered list loaded by Page_Load; a non-empty one
        /// replaces it and returns to page 0, since the filtered list may have fewer pages.
        /// </summary>
        private void btnGo_Click(object sender, System.EventArgs e)
        {
            string keyword = txtKeyWords.Text;
            if (keyword != null && keyword.Length > 0)
            {
                // With no specialty chosen, jobSpecialtyID is "-1" and the search runs with -1.
                jobTitles = JobTitleService.SearchJobTitles(int.Parse(jobSpecialtyID), keyword);
                ResetPaging();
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ddlJobSpecialtySelect.SelectedIndexChanged += new System.EventHandler(this.ddlJobSpecialtySelect_SelectedIndexChanged);
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            this.DataGrid1.ItemCommand += new DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion


        #region Protected Method
        /// <summary>
        /// Binding happens here, not in Page_Load, so the lists set by click and paging handlers,
        /// which run later, are the ones shown.
        /// </summary>
        protected override void OnPreRender(System.EventArgs e)
        {
            lblNoFound.Text = "";

            if (jobTitles != null && jobTitles.Count > 0)
            {
                DataGrid1.DataSource = jobTitles;
                DataGrid1.DataBind();
            }
            else
            {
                DataGrid1.DataSource = null;
                DataGrid1.DataBind();

                // The no-results note appears only once a specialty is picked or a keyword typed,
                // so the first, unselected view is just an empty grid.
                if (ddlJobSpecialtySelect.SelectedValue != "-1" || (txtKeyWords.Text != null && txtKeyWords.Text.Length > 0))
                {
                    lblNoFound.Text = "No Results Found.";
                }
			}

			base.OnPreRender (e);
        }


        // Construct the page
        protected void BuildControl()
        {
            JobFunctionalSpecialties jfs = JobFunctionalSpecialtyService.GetJobFunctionalSpecialties(-1);

            ddlJobSpecialtySelect.Controls.Clear();

            if (jfs != null)
            {
                ListItem li = new ListItem();
                li.Text = "Select a Functional Specialty";
                li.Value = "-1";
                ddlJobSpecialtySelect.Items.Add(li);

                li = new ListItem();
                li.Text = "-------------------------------------------";
                li.Value = "-1";
                ddlJobSpecialtySelect.Items.Add(li);

                for (int i = 0; i < jfs.Count; i++)
                {
                    li = new ListItem();
                    li.Text = jfs[i].Name.ToString();
                    li.Value = Convert.ToString(jfs[i].ID);

                    if (SpecialtyID == jfs[i].ID)
                        li.Selected = true;
                    
                    ddlJobSpecialtySelect.Items.Add(li);
                }

                // Each selection change posts back, which is how Page_Load picks up the new
                // specialty.
                ddlJobSpecialtySelect.AutoPostBack = true;
                
                if (SpecialtyID > 0)
                    GetData(Convert.ToInt32(SpecialtyID));
            }
        }

        protected void GetData(int specialtyID)
        {
            jobTitles = JobTitleService.SearchJobTitles(specialtyID, null);
        }
        #endregion


        #region DataGrid1
        private void DataGrid1_ItemCommand(object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // The command argument is expected to be the job ID as a string; an empty argument
            // does nothing.
            string strJobID = (string)e.CommandArgument;

            if (strJobID != null && strJobID.Length > 0)
            {
                // The ID is put in session as well as the query string, and it is stored even for
                // command names the switch does not handle.
                Session["JobID"] = strJobID;

                // Expects the command to come from a LinkButton; any other source control makes
                // this cast throw.
                switch (((LinkButton)e.CommandSource).CommandName)
                {
                    case "Edit":
                        Response.Redirect(Request.ApplicationPath + "/Job/JobTitleEdit.aspx?ID=" + strJobID);
                        break;

                    case "Remove":
                        Response.Redirect(Request.ApplicationPath + "/Job/JobTitleDelete.aspx?ID=" + strJobID);
                        break;

                    case "Spec":
                        Response.Redirect(Request.ApplicationPath + "/Job/JobSpecs.aspx?ID=" + strJobID);
                        break;

                    case "Mapping":
                        Response.Redirect(Request.ApplicationPath + "/Job/MappedJobTitles.aspx?ID=" + strJobID);
                        break;
                }
            }
        }

        protected void DataGrid1_Page(object sender, DataGridPageChangedEventArgs e)
        {
            // Only the index is set here; OnPreRender binds the list later in the request, so the
            // new page appears then.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;

            // Paging keeps the keyword filter entered in the search box.
            string keyword = txtKeyWords.Text;
            if (keyword != null && keyword.Length > 0)
                jobTitles = JobTitleService.SearchJobTitles(int.Parse(jobSpecialtyID), keyword);
        }
        #endregion

        #region user function
        protected void ResetPaging()
        {
            this.DataGrid1.CurrentPageIndex = 0;
        }

        private void ddlJobSpecialtySelect_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Runs after Page_Load on a dropdown postback; clearing the keyword shows the new
            // specialty unfiltered and keeps later paging from reapplying the old keyword.
            txtKeyWords.Text = "";
        }
        #endregion
    }
}
