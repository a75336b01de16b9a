/*
 * Shows the goals of the job whose ID is in Session["JobID"] and sends the user to the goal edit
 * or delete page. On the first request Page_Load parses that ID and GetData loads the goals into
 * results. OnPreRender then binds them to the grid or shows a no-results message. Row commands and
 * the add button pass the chosen goal through Session["GoalID"] before redirecting, so that key is
 * set before the target page runs.
 */
namespace Admin.Controls
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using Brilabex.Admin.Biz.Entity;
    using Brilabex.Admin.Biz.Service;
    using Scirec.App.Utility;

    /// <summary>
    /// Lists the goals of the current job.
    /// </summary>
    public class JobGoalsDisplay : System.Web.UI.UserControl
    {
        #region fields

        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Label lblNoFound;
        /// <summary>
        /// Filled only on the first request and not kept between requests, so on a postback it
        /// starts out null.
        /// </summary>
        private Brilabex.Admin.Biz.Entity.JobGoals results;
        protected System.Web.UI.WebControls.Button btnAddNew;
        private int JobID;

        #endregion

        #region Event Handler

        private void Page_Load ( object sender, System.EventArgs e )
        {
            if ( !IsPostBack )
            {
                // A missing session value raises ArgumentNullException and text such as "abc"
                // raises FormatException; "12" gives 12.
                JobID = Int32.Parse ( ( string ) Session[ "JobID" ] );
                GetData();
            }
        }

        #endregion

        #region OnPreRender

        protected override void OnPreRender ( EventArgs e )
        {
            lblNoFound.Text = "";
            // A postback that does not redirect finds results null and takes the empty branch.
            if ( results != null && results.Count > 0 )
            {
                DataGrid1.DataSource = results;
                DataGrid1.DataBind();
            }
            else
            {
                DataGrid1.DataSource = null;
                DataGrid1.DataBind();
                lblNoFound.Text = "No Results Found.";
            }
            base.OnPreRender ( e );
        }
        #endregion

        #region Web Form Designer generated code

        override protected void OnInit ( EventArgs e )
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit ( e );
        }

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler ( this.DataGrid1_ItemCommand );
            this.DataGrid1.SelectedIndexChanged += new System.EventHandler ( this.DataGrid1_SelectedIndexChanged );
            this.btnAddNew.Click += new System.EventHandler ( this.btnAddNew_Click );
            this.Load += new System.EventHandler ( this.Page_Load );
        }

        #endregion

        #region Protected and Private definition

        protected void GetData()
        {
            results = JobGoalService.GetJobGoals ( JobID );
        }

        #endregion

        #region DataGrid1_ItemCommand

        private void DataGrid1_ItemCommand ( object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e )
        {

            // get selected item id
            String selectedID = ( String ) e.CommandArgument;
            // An empty or missing argument leaves Session untouched and does not redirect.
            if ( selectedID != null && selectedID.Length > 0 )
            {
                // Written before the command is checked, so a command other than Edit or Remove
                // still replaces the stored goal ID.
                Session[ "GoalID" ] = selectedID; // add ID to Session

                // get selected command - edit or remove?
                String command = ( (LinkButton)e.CommandSource ).CommandName;
                // The cast above expects every command to come from a LinkButton; any other source
                // raises InvalidCastException before this check.
                if ( command != null )
                {
                    switch(command)
                    {
                        case "Edit":
                            // Response.Redirect with one argument ends the response, so the break
                            // after it is not reached.
                            Response.Redirect ( Request.ApplicationPath + "/Job/JobGoalEdit.aspx" );
                            break;
                        case "Remove":
                            Response.Redirect ( Request.ApplicationPath + "/Job/JobGoalDelete.aspx" );
                            break;
                    }
                }
            }
        }

        #endregion

        #region DataGrid1_SelectedIndexChanged

        private void DataGrid1_SelectedIndexChanged ( object sender, System.EventArgs e )
        {
        }

        #endregion

        #region btnAddNew_Click
        /// <summary>
        /// An empty GoalID replaces any ID left from an earlier row command before the edit page
        /// opens.
        /// </summary>
        private void btnAddNew_Click ( object sender, System.EventArgs e )
        {
            //set scope variable
            Session[ "GoalID" ] = "";
            //Forward to the next page
            Response.Redirect ( Request.ApplicationPath + "/Job/JobGoalEdit.aspx" );
        }

        #endregion

        #endregion
    }
}
