/*
 * Application-level handlers for the admin site. At start it loads a configuration table from the
 * database into a static Hashtable and reads SMTP settings from it. Each request from an
 * unsupported browser is redirected, and unhandled errors are emailed with session details when an
 * SMTP server name was configured.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SciRec.CommonClasses;
using SciRec.DBUtils;
using Brilabex.Admin.Biz.Entity;

namespace Admin
{
	/// <summary>
	/// Summary description for Global.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		/// <summary>
		/// Loaded once in Application_Start and shared by all requests through Configuration; it
		/// stays null until then.
		/// </summary>
		private static Hashtable hshConfiguration = null;
		private static string smtpServerName = null;

		public static Hashtable Configuration 
		{
			get 
			{
				return hshConfiguration;
			}
		}

		private System.ComponentModel.IContainer components = null;
		private string user = null;
		private string password = null;

		public Global()
		{
			InitializeComponent();
		}	

		protected void Application_Start(Object sender, EventArgs e)
		{
			Brilabex.Admin.Biz.Entity.Configuration config = null;
			hshConfiguration = GeneralDBUtil.RetrieveConfiguration();
			// The SMTP user and password are read only when the server name key exists;
			// Application_Error then uses smtpServerName being non-null to decide whether to send
			// mail.
			if (hshConfiguration.ContainsKey("smtpServerName"))
			{
				config = (Brilabex.Admin.Biz.Entity.Configuration)hshConfiguration["smtpServerName"];
				smtpServerName = config.ConfigValue;
				config = (Brilabex.Admin.Biz.Entity.Configuration)hshConfiguration["smtpUser"];
				user = config.ConfigValue;
				config = (Brilabex.Admin.Biz.Entity.Configuration)hshConfiguration["smtpPassword"];
				password = config.ConfigValue;
			}
		}
		protected void Session_Start(Object sender, EventArgs e)
		{

		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{
            // Passing true ends the response, so no further processing runs for that request.
            if (!GeneralUtil.isBrowserSupported(Request))
                Response.Redirect("/en/BrowserNotSupported.aspx", true);
		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{
			Exception ex = Server.GetLastError();
			if (smtpServerName != null)
			{
                // Each session value present is appended in turn, for example "Admin -
                // Application_Error CompanyLogined = 12 POSITION_SID = 7" when only those two are
                // set.
                string strErr = "Admin - Application_Error";
                if (Session["CandidateLogined"] != null)
                    strErr = string.Format("{0} CandidateLogined = {1}", strErr, Session["CandidateLogined"]);
                if (Session["CompanyLogined"] != null)
                    strErr = string.Format("{0} CompanyLogined = {1}", strErr, Session["CompanyLogined"]);
                if (Session["POSITION_SID"] != null)
                    strErr = string.Format("{0} POSITION_SID = {1}", strErr, Session["POSITION_SID"]);

				SciRecExceptionHandler.EmailSupport supporter = new SciRecExceptionHandler.EmailSupport(smtpServerName);
				supporter.SetUserPassword(user, password);
				supporter.SendEmail(ex, strErr);
			}
		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
			
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
