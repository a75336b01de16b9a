using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace Admin
{
	/// <summary>
	/// Summary description for JobTitleEdit.
	/// </summary>
	public class JobTitleEdit : System.Web.UI.Page
	{
		protected Controls.JobTitleEdit JobTitleEdit1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Both query values are optional. A missing or empty value leaves the matching control
			// property untouched.
			string strID = Request.QueryString["ID"];
			string strSpecialtyID = Request.QueryString["SpecialtyID"];

			if ( strID != null && strID.Length > 0 )
			{
				// int.Parse throws on a non-numeric ID.
				Brilabex.Admin.Biz.Entity.JobTitle JobTitle = new Brilabex.Admin.Biz.Entity.JobTitle(int.Parse(strID));
				if (null != JobTitle)
				{
					JobTitleEdit1.JobTitle = JobTitle;
				}
			}

			if (strSpecialtyID != null && strSpecialtyID.Length > 0)
			{
                            // The specialty id is passed on as the raw string, without parsing.
                            JobTitleEdit1.JobSpecialtyID = strSpecialtyID;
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
