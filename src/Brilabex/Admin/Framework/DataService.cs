namespace Brilabex.Admin.Framework
{
	/// <summary>
	/// The databases the admin pages use.
	/// </summary>
	public class DataService
	{
		private DataService()
		{
		}

		/// <summary>
		/// The auxiliary database's connection string; here it is the main database's.
		/// </summary>
		public static string AuxiliaryDatabaseConnString
		{
			get { return Environment.GetSetting("ConnectionString"); }
		}
	}
}
