namespace Admin.Job
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Brilabex.Admin.Biz.Entity;
	using Brilabex.Admin.Biz.Service;

	/// <summary>
	/// Summary description for JobTitleEdit.
	/// </summary>
	public class JobTitleEdit : System.Web.UI.Page
	{
		#region Controls
		protected Admin.Controls.Navigator menu;
		protected System.Web.UI.HtmlControls.HtmlForm Form2;
		protected Admin.Controls.JobTitleEdit JobTitleEdit1;
		#endregion

		#region Page Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			Brilabex.Admin.Biz.Entity.JobTitle title = null;
			// ID loads an existing title to edit, and SpecialtyID sets up a new one. If both are
			// given, both are applied. This runs on postbacks too.
			string ID = Request.QueryString["ID"];
			string SpecialtyID = Request.QueryString["SpecialtyID"];

			//Check whether JobTitle exists
			if (ID != null && ID.Length>0)
			{
				// A constructor result is never null in C#. A non-numeric ID throws here.
				title =new Brilabex.Admin.Biz.Entity.JobTitle(int.Parse(ID));
				if (null != title)
				{
					JobTitleEdit1.JobTitle=title;
				}
			}

			//Add new JobTitle
			if (SpecialtyID != null && SpecialtyID.Length >0)
			{
				JobTitleEdit1.JobSpecialtyID=SpecialtyID;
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
