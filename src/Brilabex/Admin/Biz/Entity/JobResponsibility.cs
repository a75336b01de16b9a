using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A master responsibility: its text (Name) and whether it is displayed.
	/// </summary>
	[Serializable]
	public class JobResponsibility : BaseBizClass
	{
		private bool isDisplayed = true;

		public JobResponsibility()
		{
		}

		/// <summary>
		/// The responsibility with this id, read from the database.
		/// </summary>
		public JobResponsibility(int id)
		{
			Load(2, id, ref isDisplayed);
		}

		public bool IsDisplayed
		{
			get { return isDisplayed; }
			set { isDisplayed = value; }
		}
	}
}
