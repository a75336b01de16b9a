using System;
using System.Data.SqlClient;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// Master job titles and the free-form job titles mapped to them.
	/// </summary>
	public class JobTitleService
	{
		private JobTitleService()
		{
		}

		/// <summary>
		/// The titles of a specialty (-1: of every specialty) whose name holds the keyword (null:
		/// all), by name.
		/// </summary>
		public static JobTitles SearchJobTitles(int specialtyId, string keyword)
		{
			JobTitles titles = new JobTitles();
			BaseBizClass.LoadList(titles, "spS_JobTitles", new SqlParameter("@functionalSpecialtySid", specialtyId),
				new SqlParameter("@keyword", (object) keyword ?? DBNull.Value));
			return titles;
		}

		/// <summary>
		/// Inserts the title (ID 0) or updates it; id is its ID.
		/// </summary>
		public static void AddJobTitle(JobTitle title, out int id, CompanyUsers admin)
		{
			id = BaseBizClass.Save(title, "spU_PositionNameMaster", new SqlParameter("@description", title.Name),
				new SqlParameter("@functionalSpecialtySid", title.JobSpecialty.ID));
		}

		public static void DeleteJobTitle(JobTitle title, CompanyUsers admin)
		{
			BaseBizClass.Execute("spD_PositionNameMaster", new SqlParameter("@sid", title.ID));
		}

		public static FreeFormJobTitles GetAllFreeFormJobTitles()
		{
			return GetMappingJobTitles(-1);
		}

		/// <summary>
		/// The free-form titles mapped to the master title (-1: all free-form titles), by name.
		/// </summary>
		public static FreeFormJobTitles GetMappingJobTitles(int masterJobId)
		{
			FreeFormJobTitles titles = new FreeFormJobTitles();
			BaseBizClass.LoadList(titles, "spS_FreeFormJobTitles", new SqlParameter("@positionNameSid", masterJobId));
			return titles;
		}

		public static void AddFreeFormJobTitle(FreeFormJobTitle title, CompanyUsers admin)
		{
			BaseBizClass.Execute("spI_FreeFormPositionName", new SqlParameter("@description", title.Name));
		}

		/// <summary>
		/// Maps the free-form title to the master title; 0 removes its mapping.
		/// </summary>
		public static void UpdateFreeFormJobTitleMapping(int freeFormJobId, int masterJobId, CompanyUsers admin)
		{
			BaseBizClass.Execute("spU_FreeFormPositionName", new SqlParameter("@sid", freeFormJobId),
				new SqlParameter("@positionNameSid", masterJobId));
		}

		public static void DeleteFreeFormJobTitle(FreeFormJobTitle title, CompanyUsers admin)
		{
			BaseBizClass.Execute("spD_FreeFormPositionName", new SqlParameter("@sid", title.ID));
		}
	}
}
