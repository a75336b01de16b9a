using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// One row of the site configuration: a name and its value.
	/// </summary>
	[Serializable]
	public class Configuration
	{
		private string configValue = "";

		public Configuration()
		{
		}

		public string ConfigValue
		{
			get { return configValue; }
			set { configValue = value; }
		}

		public override string ToString()
		{
			return configValue;
		}
	}
}
