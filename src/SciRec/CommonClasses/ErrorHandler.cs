using System;
using SciRec.DBUtils;
using SciRecExceptionHandler;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// Reports an error that a page handles and goes on after.
	/// </summary>
	public class ErrorHandler
	{
		private ErrorHandler()
		{
		}

		/// <summary>
		/// Mails the error to support (the "mailTo" setting) through the configured SMTP server.
		/// </summary>
		public static void HandleError(Exception ex)
		{
			System.Collections.Hashtable configuration = GeneralDBUtil.RetrieveConfiguration();
			EmailSupport supporter = new EmailSupport(configuration["smtpServerName"].ToString());
			supporter.SetUserPassword(configuration["smtpUser"].ToString(), configuration["smtpPassword"].ToString());
			supporter.SendEmail(ex, "Admin - ErrorHandler");
		}
	}
}
