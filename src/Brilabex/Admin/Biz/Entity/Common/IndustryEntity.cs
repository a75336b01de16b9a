using System;

namespace Brilabex.Admin.Biz.Entity.Common
{
	/// <summary>
	/// An industry a posting can belong to.
	/// </summary>
	[Serializable]
	public class IndustryEntity
	{
		private int industrySid = 0;
		private string description = "";

		public IndustryEntity()
		{
		}

		public int IndustrySid
		{
			get { return industrySid; }
			set { industrySid = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}
	}
}
