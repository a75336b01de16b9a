using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// The professional experience that sums up a candidate's career (the latest one).
	/// </summary>
	[Serializable]
	public class CandidateProExperienceSummary
	{
		private int sid = 0;

		public CandidateProExperienceSummary()
		{
		}

		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}
	}
}
