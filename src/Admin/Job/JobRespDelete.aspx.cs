namespace Admin.Job
{
    using System;
    using System.Web.UI.WebControls;

    using Brilabex.Admin.Biz.Entity;
    using Brilabex.Admin.Biz.Service;

    using BrilaBex.Web.DropDownLists;
    using Admin.Common;

	/// <summary>
	/// Summary description for JobRespDelete.
	/// </summary>
	public class JobRespDelete : System.Web.UI.Page
	{
		/// <summary>
		/// This page has no server-side logic, and load does nothing.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load handler is attached during Init.
		/// </summary>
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

    } // end class

} // end namespace
