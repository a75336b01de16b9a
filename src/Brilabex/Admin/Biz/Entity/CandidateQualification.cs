using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// One school, degree or certificate of a candidate.
	/// </summary>
	[Serializable]
	public class CandidateQualification
	{
		public int gradYear = 0;
		public string schoolProgName = "";
		public string countryName = "";
		public string degreeName = "";
		public string major = "";
		public string profCertName = "";
		public string description = "";

		public CandidateQualification()
		{
		}
	}
}
