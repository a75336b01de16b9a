using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A noise word: a word left out when texts are indexed.
	/// </summary>
	[Serializable]
	public class Words
	{
		private int sid = 0;
		private string description = "";

		public Words()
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
