using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A degree or certificate a posting requires of candidates.
	/// </summary>
	[Serializable]
	public class PositionQualificationFilters
	{
		/// <summary>
		/// The flag says whether the filter applies. DegreeSid and ProfCertId stay 0 until set.
		/// </summary>
		private bool isDegree = false;
		private int degreeSid = 0;
		private bool isProfCert = false;
		private int profCertId = 0;

		public PositionQualificationFilters()
		{
		}

		public bool IsDegree
		{
			get { return isDegree; }
			set { isDegree = value; }
		}

		public int DegreeSid
		{
			get { return degreeSid; }
			set { degreeSid = value; }
		}

		public bool IsProfCert
		{
			get { return isProfCert; }
			set { isProfCert = value; }
		}

		public int ProfCertId
		{
			get { return profCertId; }
			set { profCertId = value; }
		}
	}
}
