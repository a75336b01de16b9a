using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// Saves and deletes master goals.
	/// </summary>
	public class JobGoalService
	{
		private JobGoalService()
		{
		}

		/// <summary>
		/// Inserts the entry (ID 0, for job title jobId; 0 for a matrix master) or updates it; sets
		/// and returns its ID.
		/// </summary>
		public static int AddGoal(JobGoal goal, int jobId, CompanyUsers adminUser)
		{
			goal.ID = JobMatrixService.SaveMaster(1, goal.ID, goal.Name, goal.IsDisplayed, 0, jobId, adminUser.Sid);
			return goal.ID;
		}

		/// <summary>
		/// Deletes the entry with its data-set links and root-word index.
		/// </summary>
		public static void DeleteGoal(JobGoal goal, CompanyUsers adminUser)
		{
			JobMatrixService.DeleteMaster(1, goal.ID);
		}
	}
}
