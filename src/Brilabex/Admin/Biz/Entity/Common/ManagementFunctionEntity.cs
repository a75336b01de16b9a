using System;

namespace Brilabex.Admin.Biz.Entity.Common
{
	/// <summary>
	/// A management function a posting can belong to.
	/// </summary>
	[Serializable]
	public class ManagementFunctionEntity
	{
		private int sid = 0;
		private string description = "";

		public ManagementFunctionEntity()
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
