using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A master winning attribute, filed under a category.
	/// </summary>
	[Serializable]
	public class JobWinningAttribute
	{
		private string name = "";
		private bool isDisplayed = false;
		private JobWinningAttrCategory jobWinningAttrCategory = null;

		public JobWinningAttribute()
		{
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public bool IsDisplayed
		{
			get { return isDisplayed; }
			set { isDisplayed = value; }
		}

		public JobWinningAttrCategory JobWinningAttrCategory
		{
			get { return jobWinningAttrCategory; }
			set { jobWinningAttrCategory = value; }
		}
	}
}
