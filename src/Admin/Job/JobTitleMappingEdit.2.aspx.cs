namespace Admin.Job {
	using System;
	using Brilabex.Admin.Biz.Entity;

	/// <summary>
	/// Summary description for JobTitleMappingEdit.
	/// </summary>
	public class JobTitleMappingEdit : System.Web.UI.Page {
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Admin.Controls.JobTitleMappingEdit JobTitleMappingEdit1;

		/// <summary>
		/// With a FreeFormJobID the control edits that record; without one it starts a new mapping.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {
            //if free form id is supplied, set it. otherwise, it is newly created.
            string freeromid = Request.QueryString["FreeFormJobID"]; 
            if (freeromid != null && freeromid.Length>0)
            {
                // A non-numeric id throws here. A constructor never yields null, so the check
                // below always passes.
                FreeFormJobTitle freeFormJob = new FreeFormJobTitle(System.Int32.Parse(freeromid));
                if (null != freeFormJob)
                {
                    this.JobTitleMappingEdit1.FreeFormJob = freeFormJob;
                }                
            }

		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

	}
}
