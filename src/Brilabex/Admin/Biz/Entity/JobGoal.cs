using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A master goal.
	/// </summary>
	[Serializable]
	public class JobGoal
	{
		private string name = "";
		private bool isDisplayed = false;

		public JobGoal()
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
	}
}
