using System.Web.SessionState;

namespace Admin.Utilities
{
	/// <summary>
	/// Named items of the admin's session.
	/// </summary>
	public class AdminSessionState_V2
	{
		/// <summary>
		/// The sid of the reward partner last chosen.
		/// </summary>
		public const string KEY_REWARDPARTNER_SEARCH_KEY_SID = "REWARDPARTNER_SEARCH_KEY_SID";

		private AdminSessionState_V2()
		{
		}

		/// <summary>
		/// The item kept under the key, or null.
		/// </summary>
		public static object GetSessionObject(HttpSessionState session, string key)
		{
			return session[key];
		}
	}
}
