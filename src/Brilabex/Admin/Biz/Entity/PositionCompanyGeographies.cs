using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A region a posting covers.
	/// </summary>
	[Serializable]
	public class PositionCompanyGeographies
	{
		/// <summary>
		/// Despite the plural name, one instance is a single region: its id and its text.
		/// </summary>
		private int geogCoverageSid = 0;
		private string description = "";

		public PositionCompanyGeographies()
		{
		}

		public int GeogCoverageSid
		{
			get { return geogCoverageSid; }
			set { geogCoverageSid = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}
	}
}
