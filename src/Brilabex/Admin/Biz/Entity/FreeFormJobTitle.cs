using System;
using System.Data;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A job title as a user typed it, and the master title it is mapped to.
	/// </summary>
	[Serializable]
	public class FreeFormJobTitle : BaseBizClass
	{
		private JobTitle mappedJob = null;

		public FreeFormJobTitle()
		{
		}

		public FreeFormJobTitle(int id)
		{
			Load("spS_FreeFormPositionName", id);
		}

		/// <summary>
		/// The master title (ID and Name), or null when the title is not mapped.
		/// </summary>
		public JobTitle MappedJob
		{
			get { return mappedJob; }
		}

		protected override void Fill(IDataRecord record)
		{
			base.Fill(record);
			mappedJob = Read<JobTitle>(record, "mapped");
		}
	}
}
