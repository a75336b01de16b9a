using System;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A company that posts jobs.
	/// </summary>
	[Serializable]
	public class Company
	{
		private byte[] logo = null;

		public Company()
		{
		}

		public byte[] Logo
		{
			get { return logo; }
			set { logo = value; }
		}
	}
}
