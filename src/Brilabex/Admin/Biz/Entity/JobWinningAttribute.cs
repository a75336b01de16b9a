using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A master winning attribute: its text (Name), category and whether it is displayed.
	/// </summary>
	[Serializable]
	public class JobWinningAttribute : BaseBizClass
	{
		private bool isDisplayed = true;
		private JobWinningAttrCategory jobWinningAttrCategory = null;

		public JobWinningAttribute()
		{
		}

		/// <summary>
		/// The winning attribute with this id, read from the database.
		/// </summary>
		public JobWinningAttribute(int id)
		{
			jobWinningAttrCategory = new JobWinningAttrCategory(Load(3, id, ref isDisplayed));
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
