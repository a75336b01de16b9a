using System;
using System.Configuration;
using System.Net.Mail;
using BrilaBex.CommonClasses;

namespace SciRec.CommonClasses
{
	/// <summary>
	/// Reports an error that a page caught and went on from: mails it to support ("mailTo").
	/// </summary>
	public class ErrorHandler
	{
		private ErrorHandler()
		{
		}

		public static void HandleError(Exception ex)
		{
			Email.Send(new MailMessage(Email.From, ConfigurationManager.AppSettings["mailTo"], "Admin - HandleError", ex.ToString()), new SmtpClient());
		}
	}
}
