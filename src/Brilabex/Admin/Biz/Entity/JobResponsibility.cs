using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A master responsibility.
	/// </summary>
	[Serializable]
	public class JobResponsibility
	{
		private string name = "";
		private bool isDisplayed = false;

		public JobResponsibility()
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
