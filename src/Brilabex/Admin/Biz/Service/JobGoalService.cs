using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// Master goals.
	/// </summary>
	public class JobGoalService
	{
		private JobGoalService()
		{
		}

		/// <summary>
		/// Adds a master goal for the job title (0 = none) as the admin; returns its sid.
		/// </summary>
		public static int AddGoal(JobGoal goal, int jobId, CompanyUsers adminUser)
		{
			SqlParameter newSid = new SqlParameter("@newSid", SqlDbType.Int);
			newSid.Direction = ParameterDirection.Output;
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spI_MasterGWR", new SqlParameter("@kind", "Goals"),
					new SqlParameter("@description", goal.Name), new SqlParameter("@positionNameSid", jobId),
					new SqlParameter("@isDisplayed", goal.IsDisplayed), new SqlParameter("@createdBy", adminUser.Sid), newSid);
			}
			return Convert.ToInt32(newSid.Value);
		}
	}
}
