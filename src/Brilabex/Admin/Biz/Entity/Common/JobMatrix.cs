using System;

namespace Brilabex.Admin.Biz.Entity.Common
{
	/// <summary>
	/// A matrix combination; NonApplicableMatrixCombinations_Select sets Sid: -1 when the combination
	/// is not applicable, 0 when it has no data set, else its data set.
	/// </summary>
	[Serializable]
	public class JobMatrix
	{
		private int managementFunctionSid = 0;
		private int levelSid = 0;
		private int businessFunctionSid = 0;
		private int industrySid = 0;
		private int sid = 0;

		public JobMatrix()
		{
		}

		public int ManagementFunctionSid
		{
			get { return managementFunctionSid; }
			set { managementFunctionSid = value; }
		}

		public int LevelSid
		{
			get { return levelSid; }
			set { levelSid = value; }
		}

		public int BusinessFunctionSid
		{
			get { return businessFunctionSid; }
			set { businessFunctionSid = value; }
		}

		public int IndustrySid
		{
			get { return industrySid; }
			set { industrySid = value; }
		}

		public int Sid
		{
			get { return sid; }
			set { sid = value; }
		}
	}
}
