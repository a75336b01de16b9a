using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The statuses a posting can have.
	/// </summary>
	public class JobPostingStatusService
	{
		private JobPostingStatusService()
		{
		}

		/// <summary>
		/// The status with this id, or all of them for -1.
		/// </summary>
		public static JobPostingStatuses GetJobPostingStatus(int id)
		{
			JobPostingStatuses statuses = new JobPostingStatuses();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_JobPostingStatus",
					new SqlParameter("@id", id));
				while (reader.Read())
				{
					JobPostingStatus status = new JobPostingStatus();
					status.ID = Convert.ToInt32(reader["id"]);
					status.Name = reader["name"].ToString();
					statuses.Add(status);
				}
			}
			return statuses;
		}
	}
}
