using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A candidate and the rewards earned and not yet reconciled.
	/// </summary>
	[Serializable]
	public class RewardBalance
	{
		private int sid = 0;
		private string name = "";
		private string email = "";
		private string balance = "";

		public RewardBalance()
		{
		}

		/// <summary>
		/// The candidate.
		/// </summary>
		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Email
		{
			get { return email; }
			set { email = value; }
		}

		public string Balance
		{
			get { return balance; }
			set { balance = value; }
		}
	}
}
