/*
 * Shows the winning attributes of the job whose ID is in Session["JobID"] and links them to their
 * edit and delete pages. Page_Load reads that ID and GetDate loads the attributes only on the
 * first request. OnPreRender binds whatever is in results, or shows "No Data Found!" when it is
 * null or empty. Row commands and the add button store the attribute ID in
 * Session["WinningAttrID"] and then redirect.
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
    ///		Lists the winning attributes of the current job.
    /// </summary>
    public class JobWinningAttrsDisplay : System.Web.UI.UserControl
    {
        #region fields

        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Label lblNoFound;
        private JobWinningAttributes results;
        protected System.Web.UI.WebControls.Button btnAddNew;
        /// <summary>
        /// Public with a default of 0, but Page_Load overwrites it from Session on the first
        /// request before GetDate reads it.
        /// </summary>
        public int JobID = 0;

        #endregion

        #region Event Handler

        private void Page_Load ( object sender, System.EventArgs e )
        {
            // On postbacks neither the ID nor results is reloaded, so a postback that does not
            // redirect renders the empty message.
            if ( !IsPostBack )
            {
                // if came from a parent page than it must have registered
                //  ID variable in Session
                JobID = Int32.Parse ( ( string ) Session[ "JobID" ] );
                GetDate();
            }
        }

        private void DataGrid1_SelectedIndexChanged ( object sender, System.EventArgs e )
        {
        }

        /// <summary>
        /// Clears the session key so the edit page does not receive an ID left by an earlier Edit
        /// or Remove click.
        /// </summary>
        private void btnAddNew_Click ( object sender, System.EventArgs e )
        {
            //set scope variable
            Session[ "WinningAttrID" ] = "";
            //Forward to the next page
            Response.Redirect ( Request.ApplicationPath + "/Job/JobWinningAttrEdit.aspx" );
        }

        #endregion

        #region OnPreRender

        protected override void OnPreRender ( EventArgs e )
        {
            lblNoFound.Text = "";
            // Binding runs here, after all event handlers, so it reflects the data loaded in
            // Page_Load.
            if ( results != null && results.Count > 0 )
            {
                DataGrid1.DataSource = results;
                DataGrid1.DataBind();
            }
            else
            {
                // Binding null leaves the grid with no rows next to the message.
                DataGrid1.DataSource = null;
                DataGrid1.DataBind();

                lblNoFound.Text = "No Data Found!";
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

        protected void GetDate()
        {
            results = JobWinningAttrService.GetJobWinningAttrs ( JobID );
        }

        private void DataGrid1_ItemCommand ( object sender, System.Web.UI.WebControls.DataGridCommandEventArgs e )
        {
            // get selected item id
            String selectedID = ( String ) e.CommandArgument;
            // Nothing happens for an empty argument; the session key is only written for a real
            // ID.
            if ( selectedID != null && selectedID.Length > 0 )
            {
                // Set before the command name is checked, so an unknown command still changes the
                // stored ID without redirecting.
                Session[ "WinningAttrID" ] = selectedID; // add ID to Session

                // get selected command - edit or remove?
                String command = ( (LinkButton)e.CommandSource ).CommandName;
                if ( command != null )
                {
                    switch(command)
                    {
                        case "Edit":
                            // The one-argument redirect ends the response here, so break is not
                            // reached.
                            Response.Redirect ( Request.ApplicationPath + "/Job/JobWinningAttrEdit.aspx" );
                            break;
                        case "Remove":
                            Response.Redirect ( Request.ApplicationPath + "/Job/JobWinningAttrDelete.aspx" );
                            break;
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
