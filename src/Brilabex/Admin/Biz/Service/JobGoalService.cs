using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The goals of master job titles.
	/// </summary>
	public class JobGoalService
	{
		private JobGoalService()
		{
		}

		/// <summary>
		/// The goals of the job title, by name.
		/// </summary>
		public static JobGoals GetJobGoals(int jobId)
		{
			JobGoals list = new JobGoals();
			BaseBizClass.LoadList(list, "spS_JobGoals", new SqlParameter("@positionNameSid", jobId));
			return list;
		}

		/// <summary>
		/// Inserts the entry (ID 0) for the job title or updates it (its job title stays); returns
		/// its ID, which the entry also takes.
		/// </summary>
		public static int AddGoal(JobGoal entry, int jobId, CompanyUsers admin)
		{
			return BaseBizClass.Save(entry, "spU_PositionAchievementsMaster", new SqlParameter("@positionNameSid", jobId),
				new SqlParameter("@Achievement", entry.Name), new SqlParameter("@isDisplayed", entry.IsDisplayed));
		}

		public static void DeleteGoal(JobGoal entry, CompanyUsers admin)
		{
			BaseBizClass.Execute("spD_PositionAchievementsMaster", new SqlParameter("@sid", entry.ID));
		}
	}
}
