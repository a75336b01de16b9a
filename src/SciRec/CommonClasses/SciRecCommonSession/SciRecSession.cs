using System.Web.SessionState;
using Brilabex.Admin.Framework;

namespace SciRec.CommonClasses.SciRecCommonSession
{
	/// <summary>
	/// The items of the user's work kept in the session.
	/// </summary>
	public class SciRecSession
	{
		private SciRecSession()
		{
		}

		public static object GetCompanyItem(string key, HttpSessionState session)
		{
			return Utility.GetCompanyItem(key, session);
		}

		public static void SetCompanyItem(string key, HttpSessionState session, object value)
		{
			Utility.SetCompanyItem(key, session, value);
		}

		/// <summary>
		/// Keeps an item of the candidate being worked on.
		/// </summary>
		public static void SetCandidateItem(string key, HttpSessionState session, object value)
		{
			session[key] = value;
		}

		/// <summary>
		/// The candidate item kept under the key, or null.
		/// </summary>
		public static object GetCandidateItem(string key, HttpSessionState session)
		{
			return session[key];
		}
	}
}
