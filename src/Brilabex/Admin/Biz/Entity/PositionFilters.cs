using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// Which of the first three regions and industries a posting requires of candidates.
	/// </summary>
	[Serializable]
	public class PositionFilters : BaseBusinessObject
	{
		/// <summary>
		/// The number is the entry's place among the first three regions or industries. Entries
		/// after the third can't be required.
		/// </summary>
		private bool isGeographicalCoverage1 = false;
		private bool isGeographicalCoverage2 = false;
		private bool isGeographicalCoverage3 = false;
		private bool isIndustry1 = false;
		private bool isIndustry2 = false;
		private bool isIndustry3 = false;

		public PositionFilters()
		{
		}

		public bool IsGeographicalCoverage1
		{
			get { return isGeographicalCoverage1; }
			set { isGeographicalCoverage1 = value; }
		}

		public bool IsGeographicalCoverage2
		{
			get { return isGeographicalCoverage2; }
			set { isGeographicalCoverage2 = value; }
		}

		public bool IsGeographicalCoverage3
		{
			get { return isGeographicalCoverage3; }
			set { isGeographicalCoverage3 = value; }
		}

		public bool IsIndustry1
		{
			get { return isIndustry1; }
			set { isIndustry1 = value; }
		}

		public bool IsIndustry2
		{
			get { return isIndustry2; }
			set { isIndustry2 = value; }
		}

		public bool IsIndustry3
		{
			get { return isIndustry3; }
			set { isIndustry3 = value; }
		}
	}
}
