using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;

namespace BrilaBex.CommonClasses
{
	/// <summary>
	/// Sends mail as system.net/mailSettings says.
	/// </summary>
	public class Email
	{
		private Email()
		{
		}

		public static void SendHtmlMail(string to, string subject, string body)
		{
			MailMessage message = new MailMessage(From, to, subject, body);
			message.IsBodyHtml = true;
			Send(message, new SmtpClient());
		}

		/// <summary>
		/// Sends with the priority given (a MailPriority value: 0 normal, 1 low, 2 high).
		/// </summary>
		public static void SendHtmlMail(string to, string subject, string body, int priority)
		{
			MailMessage message = new MailMessage(From, to, subject, body);
			message.IsBodyHtml = true;
			message.Priority = (MailPriority)priority;
			Send(message, new SmtpClient());
		}

		internal static string From
		{
			get { return ((SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp")).From; }
		}

		/// <summary>
		/// Mono's SmtpClient takes neither the delivery method nor the pickup folder from the
		/// configuration, so they are set here; a relative folder is taken from the current one.
		/// </summary>
		internal static void Send(MailMessage message, SmtpClient client)
		{
			SmtpSection smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
			if (smtp.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
			{
				client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
				client.PickupDirectoryLocation = Path.GetFullPath(smtp.SpecifiedPickupDirectory.PickupDirectoryLocation);
			}
			client.Send(message);
		}
	}
}
