using System;
using System.Web.SessionState;

namespace Brilabex.Admin.Framework
{
	/// <summary>
	/// Helpers shared by the admin pages.
	/// </summary>
	public class Utility
	{
		private Utility()
		{
		}

		/// <summary>
		/// Keeps an item of the signed-in company user's work in the session.
		/// </summary>
		public static void SetCompanyItem(string key, HttpSessionState session, object value)
		{
			session[key] = value;
		}

		/// <summary>
		/// The item kept under the key, or null.
		/// </summary>
		public static object GetCompanyItem(string key, HttpSessionState session)
		{
			return session[key];
		}

		/// <summary>
		/// A script block defining openWindow(url, width, height, left, top), which opens the url
		/// in the named pop-up window.
		/// </summary>
		public static string createOpenWindowJavascript(string windowName)
		{
			return "<script type=\"text/javascript\">function openWindow(url, width, height, left, top) { window.open(url, '"
				+ windowName + "', 'width=' + width + ',height=' + height + ',left=' + left + ',top=' + top + ',scrollbars=1,resizable=1'); }</script>";
		}

		/// <summary>
		/// Whether the text reads as a date.
		/// </summary>
		public static bool IsDate(string text)
		{
			DateTime date;
			return DateTime.TryParse(text, out date);
		}
	}
}
