using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A candidate's Octopus card and the numbers given with the membership.
	/// </summary>
	[Serializable]
	public class OctopusMembershipCredentials
	{
		/// <summary>
		/// All four are strings, so leading zeros and letters are kept. Empty means not given.
		/// </summary>
		private string cardNumber = "";
		private string membershipNumber = "";
		private string identityNumber = "";
		private string passportNumber = "";

		public OctopusMembershipCredentials()
		{
		}

		public string CardNumber
		{
			get { return cardNumber; }
			set { cardNumber = value; }
		}

		public string MembershipNumber
		{
			get { return membershipNumber; }
			set { membershipNumber = value; }
		}

		public string IdentityNumber
		{
			get { return identityNumber; }
			set { identityNumber = value; }
		}

		public string PassportNumber
		{
			get { return passportNumber; }
			set { passportNumber = value; }
		}
	}
}
