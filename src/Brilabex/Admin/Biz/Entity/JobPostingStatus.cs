using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A status a posting can have.
	/// </summary>
	[Serializable]
	public class JobPostingStatus
	{
		private int iD = 0;
		private string name = "";

		public JobPostingStatus()
		{
		}

		public int ID
		{
			get { return iD; }
			set { iD = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
	}
}
