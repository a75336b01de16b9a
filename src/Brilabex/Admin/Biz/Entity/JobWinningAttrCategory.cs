using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A category of winning attributes.
	/// </summary>
	[Serializable]
	public class JobWinningAttrCategory : BaseBizClass
	{
		public JobWinningAttrCategory()
		{
		}

		public JobWinningAttrCategory(int id)
		{
			ID = id;
		}
	}
}
