using System.Configuration;

namespace Brilabex.Admin.Framework
{
	/// <summary>
	/// Reads the application settings of web.config.
	/// </summary>
	public class Environment
	{
		private Environment()
		{
		}

		public static string GetSetting(string key)
		{
			return ConfigurationManager.AppSettings[key];
		}
	}
}
