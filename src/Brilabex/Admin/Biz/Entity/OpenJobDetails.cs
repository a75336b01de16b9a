using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A candidate a search matched to a posting.
	/// </summary>
	[Serializable]
	public class OpenJobDetails
	{
		/// <summary>
		/// The candidate's place among the search's matches.
		/// </summary>
		private int rank = 0;
		private int candidateSid = 0;
		private int searchResult = 0;
		/// <summary>
		/// Held as text, not a code. Empty until a status is set.
		/// </summary>
		private string invitationStatus = "";

		public OpenJobDetails()
		{
		}

		public int Rank
		{
			get { return rank; }
			set { rank = value; }
		}

		public int CandidateSid
		{
			get { return candidateSid; }
			set { candidateSid = value; }
		}

		public int SearchResult
		{
			get { return searchResult; }
			set { searchResult = value; }
		}

		public string InvitationStatus
		{
			get { return invitationStatus; }
			set { invitationStatus = value; }
		}
	}
}
