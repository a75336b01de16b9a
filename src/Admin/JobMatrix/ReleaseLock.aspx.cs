/*
 * Releases the exclusive Excel-project locks held by a user name typed by an administrator, and
 * shows the outcome in a label. The result is red when the database utility returns project names
 * it could not release, and green when it returns an empty string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SciRec.DBUtils;

namespace Admin.JobMatrix
{
	/// <summary>
	/// Summary description for ReleaseLock.
	/// </summary>
	public class ReleaseLock : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtUserName;
		protected System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidator1;
		protected System.Web.UI.WebControls.Button btnRelease;
		protected System.Web.UI.WebControls.Label lblUserName;
		protected System.Web.UI.WebControls.Label lblResult;
		protected Admin.Controls.Navigator menu;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Page_Load runs before the click handler, so this only clears a message left from an
			// earlier request.
			lblResult.Text="";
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
			this.btnRelease.Click += new System.EventHandler(this.btnRelease_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnRelease_Click(object sender, System.EventArgs e)
		{
			if(txtUserName.Text.Trim().Length >0)
			{
				string canNotReleaseProjectName = "";
				// The utility receives the trimmed name; a non-empty return lists the projects
				// that are still locked.
				canNotReleaseProjectName = AdminDBUtil.ReleaseExclusiveLockForExcelProject(txtUserName.Text.Trim());
				if(canNotReleaseProjectName.Trim().Length>0)
				{
					lblResult.ForeColor = System.Drawing.Color.Red;
					lblResult.Text = canNotReleaseProjectName;
				}
				else
				{
					lblResult.ForeColor = System.Drawing.Color.Green;
					// The user name is HTML-encoded before being placed in the label, so any
					// markup it contains is shown as text.
					lblResult.Text = "All locks belonged to " + HttpUtility.HtmlEncode(txtUserName.Text.Trim()) + " have been released."; 
				}
			}

		}
	}
}
