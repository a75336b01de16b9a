using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A person who vouches for a candidate.
	/// </summary>
	[Serializable]
	public class CandidateReference
	{
		public string referenceName = "";
		public string position = "";
		public string company = "";
		public string phone = "";
		public string email = "";
		public string relationship = "";

		public CandidateReference()
		{
		}
	}
}
