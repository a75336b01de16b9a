using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A reward partner: a programme in which candidates collect their rewards.
	/// </summary>
	[Serializable]
	public class RewardPartner
	{
		public RewardPartner()
		{
		}
	}
}
