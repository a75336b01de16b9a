using System;
using System.Collections;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A list of winning-attribute categories.
	/// </summary>
	[Serializable]
	public class JobWinningAttrCategories : CollectionBase
	{
		public JobWinningAttrCategories()
		{
		}

		public JobWinningAttrCategory this[int index]
		{
			get { return (JobWinningAttrCategory)List[index]; }
		}

		public void Add(JobWinningAttrCategory category)
		{
			List.Add(category);
		}
	}
}
