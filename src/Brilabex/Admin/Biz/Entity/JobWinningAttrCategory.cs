using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A category (sub-category) of winning attributes.
	/// </summary>
	[Serializable]
	public class JobWinningAttrCategory
	{
		private int id = 0;

		public JobWinningAttrCategory(int id)
		{
			this.id = id;
		}

		public int ID
		{
			get { return id; }
			set { id = value; }
		}
	}
}
