using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A matrix job title.
	/// </summary>
	[Serializable]
	public class JobTitleEntity
	{
		/// <summary>
		/// Unlike JobTitle, this class never loads itself. Callers set Sid and Description.
		/// </summary>
		private int sid = 0;
		private string description = "";

		public JobTitleEntity()
		{
		}

		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}
	}
}
