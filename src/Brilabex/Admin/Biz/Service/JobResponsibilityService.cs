using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// Saves and deletes master responsibilities.
	/// </summary>
	public class JobResponsibilityService
	{
		private JobResponsibilityService()
		{
		}

		/// <summary>
		/// Inserts the entry (ID 0, for job title jobId; 0 for a matrix master) or updates it; sets
		/// and returns its ID.
		/// </summary>
		public static int AddResponsibility(JobResponsibility responsibility, int jobId, CompanyUsers adminUser)
		{
			responsibility.ID = JobMatrixService.SaveMaster(2, responsibility.ID, responsibility.Name, responsibility.IsDisplayed, 0, jobId, adminUser.Sid);
			return responsibility.ID;
		}

		/// <summary>
		/// Deletes the entry with its data-set links and root-word index.
		/// </summary>
		public static void DeleteResponsibility(JobResponsibility responsibility, CompanyUsers adminUser)
		{
			JobMatrixService.DeleteMaster(2, responsibility.ID);
		}
	}
}
