using System.Web.SessionState;

namespace SciRec.CommonClasses.SciRecCommonSession
{
	/// <summary>
	/// Keeps the items of the candidate being worked on in the session.
	/// </summary>
	public class SciRecSession
	{
		private SciRecSession()
		{
		}

		public static void SetCandidateItem(string key, HttpSessionState session, object value)
		{
			session[key] = value;
		}

		/// <summary>
		/// The item kept under the key, or null.
		/// </summary>
		public static object GetCandidateItem(string key, HttpSessionState session)
		{
			return session[key];
		}
	}
}
