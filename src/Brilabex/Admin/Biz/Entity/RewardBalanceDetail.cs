using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// One job's part of a candidate's reward balance.
	/// </summary>
	[Serializable]
	public class RewardBalanceDetail
	{
		private int positionSid = 0;
		private string positionName = "";
		/// <summary>
		/// Kept as a decimal amount, while RewardBalance holds its balance as text.
		/// </summary>
		private decimal reward = 0;

		public RewardBalanceDetail()
		{
		}

		public int PositionSid
		{
			get { return positionSid; }
			set { positionSid = value; }
		}

		public string PositionName
		{
			get { return positionName; }
			set { positionName = value; }
		}

		public decimal Reward
		{
			get { return reward; }
			set { reward = value; }
		}
	}
}
