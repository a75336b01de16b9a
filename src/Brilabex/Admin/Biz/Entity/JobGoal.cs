using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A master goal: its text (Name) and whether it is displayed.
	/// </summary>
	[Serializable]
	public class JobGoal : BaseBizClass
	{
		private bool isDisplayed = true;

		public JobGoal()
		{
		}

		/// <summary>
		/// The goal with this id, read from the database.
		/// </summary>
		public JobGoal(int id)
		{
			Load(1, id, ref isDisplayed);
		}

		public bool IsDisplayed
		{
			get { return isDisplayed; }
			set { isDisplayed = value; }
		}
	}
}
