namespace BrilaBex.DBUtils
{
	/// <summary>
	/// Site-wide data.
	/// </summary>
	public class GeneralDBUtil
	{
		private GeneralDBUtil()
		{
		}

		/// <summary>
		/// The master entry of a kind with this text, or 0 (see SciRec.DBUtils.GeneralDBUtil).
		/// </summary>
		public static int GetGRWCMasterSid(string description, string kind, string lingo)
		{
			return SciRec.DBUtils.GeneralDBUtil.GetGRWCMasterSid(description, kind, lingo);
		}
	}
}
