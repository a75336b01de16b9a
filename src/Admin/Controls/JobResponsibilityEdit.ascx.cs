using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.Controls
{
	/// <summary>
	///	The UserControl that controls the edit action of a job responsibility.
	/// </summary>
	public class JobResponsibilityEdit : BaseAdmin
	{

        protected System.Web.UI.WebControls.Label title;
        protected System.Web.UI.WebControls.TextBox name;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Button submit;
        protected System.Web.UI.WebControls.Button cancel;
        protected System.Web.UI.HtmlControls.HtmlTable Job;
        protected System.Web.UI.WebControls.CheckBox isDisplay;
		
		/// <summary>
		/// Private member fields
		/// </summary>
		private int responsibilityID = 0;
		private JobResponsibility responsibility = null;

		//----------------------------------------------------------------------
		//		LIFECYCLE METHODS
		//----------------------------------------------------------------------
		
		/// <summary> 
		/// Handles the Page Load event.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) 
		{
			// Instantiate the responsibility object.
			GetResponsibility();
			
			if (!IsPostBack)
			{
				if (null != responsibility)
				{
					ShowPage();
				}
			}
		}
				
		//----------------------------------------------------------------------
			//		EVENT HANDLING
			//----------------------------------------------------------------------

        /// <summary>
        /// Handles the OnClick event of the Submit button. Adds the job responsibility.
        /// </summary>
        private void submit_Click(object sender, System.EventArgs e)
        {
            responsibility.Name = name.Text;
            responsibility.IsDisplayed = isDisplay.Checked;

            int jobID = int.Parse((string)Session["JobID"]);
            JobResponsibilityService.AddResponsibility(responsibility, jobID, adminUser);
            BackToDisp();
        }

        /// <summary>
        /// Handles the OnClick event of the Cancel button.
        /// </summary>		
        private void cancel_Click(object sender, System.EventArgs e)
        {
            BackToDisp();
        }

        //----------------------------------------------------------------------
        //		BODY OUTPUT GENERATION
        //----------------------------------------------------------------------

        /// <summary> 
        /// Navigates BACK to the Browse HTML form.
        /// </summary>		
        private void BackToDisp()
        {
            Session["ResponsibilityID"] = "";
            Response.Redirect(Request.ApplicationPath + "/Job/JobResponsibilities.aspx");
        }

        //---------------------------------------------------------------------------
        //		ASP.NET LIFECYCLE						
        //---------------------------------------------------------------------------

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Wires the events to their respective handler methods.
        /// </summary>
        private void InitializeComponent()
        {
            submit.Click += new EventHandler(submit_Click);
            cancel.Click += new EventHandler(cancel_Click);
            this.Load += new EventHandler(Page_Load);
        }

        //----------------------------------------------------------------------
        //		BODY OUTPUT GENERATION METHODS
        //----------------------------------------------------------------------

        /// <summary>
        /// Populates the inputs with the field values of the current instance.
        /// </summary>
        protected void ShowPage()
        {

            name.Text = responsibility.Name;
            isDisplay.Checked = responsibility.IsDisplayed;
        }

        /// <summary>
        /// Instantiates the JobResponsibility object.
        /// </summary>
        private void GetResponsibility()
        {
            string paramResponsibilityID = (string)Session["ResponsibilityID"];

            if (null != paramResponsibilityID && paramResponsibilityID.Length > 0)
            {
                // A non-numeric session value throws FormatException here.
                responsibilityID = int.Parse(paramResponsibilityID);
                responsibility = new JobResponsibility(responsibilityID);
                title.Text = "Edit";
            }
            else if (responsibilityID > 0)
            {
                responsibility = new JobResponsibility(responsibilityID);
                title.Text = "Edit";
            }
            else
            {
                responsibility = new JobResponsibility();
                title.Text = "Add New";
            }
        }

        //-------------------------------------------------------------------------
        //		PROPERTIES
        //-------------------------------------------------------------------------

        /// <summary>
        /// Read/Write. 
        /// </summary>
        public int ResponsibilityID
        {
            get { return responsibilityID; }
            set { responsibilityID = value; }
        }

        /// <summary>
        /// Read/Write. 
        /// </summary>		
        public bool IsSubmitButtonVisible
        {
            get { return submit.Visible; }
            set { submit.Visible = value; }
        }

        /// <summary>
        /// Read/Write. 
        /// </summary>		
        public bool IsCancelButtonVisible
        {
            get { return cancel.Visible; }
            set { cancel.Visible = value; }
        }
	
		/// <summary>
		/// Read only.
		/// </summary>
		public String Description
		{
			get { return name.Text; }
		}
		
		/// <summary>
		/// Read only. 
		/// </summary>
		public new bool IsDisplay
		{
			get { return isDisplay.Checked; }
		}
	}
}
