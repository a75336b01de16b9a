using System;
using System.Data;

namespace Brilabex.Admin.Biz.Entity
{
	/// <summary>
	/// A master job title and its functional specialty.
	/// </summary>
	[Serializable]
	public class JobTitle : BaseBizClass
	{
		private JobFunctionalSpecialty jobSpecialty = null;

		public JobTitle()
		{
		}

		/// <summary>
		/// Loads the title; an unknown id leaves Name and JobSpecialty null.
		/// </summary>
		public JobTitle(int id)
		{
			Load("spS_PositionNameMaster", id);
		}

		public JobFunctionalSpecialty JobSpecialty
		{
			get { return jobSpecialty; }
			set { jobSpecialty = value; }
		}

		protected override void Fill(IDataRecord record)
		{
			base.Fill(record);
			jobSpecialty = Read<JobFunctionalSpecialty>(record, "specialty");
		}
	}
}
