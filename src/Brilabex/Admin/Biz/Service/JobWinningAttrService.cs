using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// Saves and deletes master WinningAttribute entries.
	/// </summary>
	public class JobWinningAttrService
	{
		private JobWinningAttrService()
		{
		}

		/// <summary>
		/// Inserts the entry (ID 0, for job title jobId; 0 for a matrix master) or updates it; sets
		/// and returns its ID.
		/// </summary>
		public static int AddWinningAttr(JobWinningAttribute winningAttr, int jobId, CompanyUsers adminUser)
		{
			winningAttr.ID = JobMatrixService.SaveMaster(3, winningAttr.ID, winningAttr.Name, winningAttr.IsDisplayed,
				winningAttr.JobWinningAttrCategory.ID, jobId, adminUser.Sid);
			return winningAttr.ID;
		}

		/// <summary>
		/// Deletes the entry with its data-set links and root-word index.
		/// </summary>
		public static void DeleteWinningAttr(JobWinningAttribute winningAttr, CompanyUsers adminUser)
		{
			JobMatrixService.DeleteMaster(3, winningAttr.ID);
		}
	}
}
