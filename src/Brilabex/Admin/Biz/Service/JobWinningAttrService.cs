using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The winning attributes of master job titles.
	/// </summary>
	public class JobWinningAttrService
	{
		private JobWinningAttrService()
		{
		}

		/// <summary>
		/// The winning attributes of the job title, by name.
		/// </summary>
		public static JobWinningAttributes GetJobWinningAttrs(int jobId)
		{
			JobWinningAttributes list = new JobWinningAttributes();
			BaseBizClass.LoadList(list, "spS_JobWinningAttrs", new SqlParameter("@positionNameSid", jobId));
			return list;
		}

		/// <summary>
		/// Inserts the entry (ID 0) for the job title or updates it (its job title stays); returns
		/// its ID, which the entry also takes.
		/// </summary>
		public static int AddWinningAttr(JobWinningAttribute entry, int jobId, CompanyUsers admin)
		{
			return BaseBizClass.Save(entry, "spU_WinningAttributesMaster", new SqlParameter("@positionNameSid", jobId),
				new SqlParameter("@description", entry.Name), new SqlParameter("@subCatagorySid", entry.JobWinningAttrCategory.ID),
				new SqlParameter("@isDisplayed", entry.IsDisplayed));
		}

		public static void DeleteWinningAttr(JobWinningAttribute entry, CompanyUsers admin)
		{
			BaseBizClass.Execute("spD_WinningAttributesMaster", new SqlParameter("@sid", entry.ID));
		}
	}
}
