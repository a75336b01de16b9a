using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The responsibilities of master job titles.
	/// </summary>
	public class JobResponsibilityService
	{
		private JobResponsibilityService()
		{
		}

		/// <summary>
		/// The responsibilities of the job title, by name.
		/// </summary>
		public static JobResponsibilities GetJobResponsibilities(int jobId)
		{
			JobResponsibilities list = new JobResponsibilities();
			BaseBizClass.LoadList(list, "spS_JobResponsibilities", new SqlParameter("@positionNameSid", jobId));
			return list;
		}

		/// <summary>
		/// Inserts the entry (ID 0) for the job title or updates it (its job title stays); returns
		/// its ID, which the entry also takes.
		/// </summary>
		public static int AddResponsibility(JobResponsibility entry, int jobId, CompanyUsers admin)
		{
			return BaseBizClass.Save(entry, "spU_PositionResponsibilitiesMaster", new SqlParameter("@positionNameSid", jobId),
				new SqlParameter("@description", entry.Name), new SqlParameter("@isDisplayed", entry.IsDisplayed));
		}

		public static void DeleteResponsibility(JobResponsibility entry, CompanyUsers admin)
		{
			BaseBizClass.Execute("spD_PositionResponsibilitiesMaster", new SqlParameter("@sid", entry.ID));
		}
	}
}
