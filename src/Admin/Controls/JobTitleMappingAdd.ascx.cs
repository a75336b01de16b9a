using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin.Controls
{
	/// <summary>
	///	The UserControl that controls the Add free-form job title action.
	/// </summary>
	public class JobTitleMappingAdd : BaseAdmin
	{

        protected System.Web.UI.WebControls.TextBox name;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Button submit;
        protected System.Web.UI.WebControls.Button cancel;
        protected System.Web.UI.HtmlControls.HtmlTable Job;
		
		//----------------------------------------------------------------------
		//		LIFECYCLE METHODS
		//----------------------------------------------------------------------
		
		/// <summary> 
		/// Handles the Page Load event.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) 
		{
		}
				
		//----------------------------------------------------------------------
			//		EVENT HANDLING
			//----------------------------------------------------------------------

        /// <summary>
        /// Handles the OnClick event of the Submit button. Adds the free-form job title.
        /// </summary>
        private void submit_Click(object sender, System.EventArgs e)
        {
            FreeFormJobTitle objFreeFormJobTitle = new FreeFormJobTitle();

            objFreeFormJobTitle.Name = name.Text;

            JobTitleService.AddFreeFormJobTitle(objFreeFormJobTitle, adminUser);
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
            Response.Redirect(Request.ApplicationPath + "/Job/JobTitleMapping.aspx");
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
	}
}
