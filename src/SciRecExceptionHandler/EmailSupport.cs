using System;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using BrilaBex.CommonClasses;

namespace SciRecExceptionHandler
{
	/// <summary>
	/// Mails an unhandled error to support (the "mailTo" setting) through the given SMTP server.
	/// </summary>
	public class EmailSupport
	{
		private SmtpClient client;

		public EmailSupport(string smtpServerName)
		{
			client = new SmtpClient(smtpServerName);
		}

		public void SetUserPassword(string user, string password)
		{
			if (!String.IsNullOrEmpty(user))
				client.Credentials = new NetworkCredential(user, password);
		}

		public void SendEmail(Exception ex, string context)
		{
			MailMessage message = new MailMessage(Email.From, ConfigurationManager.AppSettings["mailTo"], context, ex.ToString());
			Email.Send(message, client);
		}
	}
}
