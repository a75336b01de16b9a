using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// Master winning attributes.
	/// </summary>
	public class JobWinningAttrService
	{
		private JobWinningAttrService()
		{
		}

		/// <summary>
		/// Adds a master winning attribute in its category for the job title (0 = none) as the
		/// admin; returns its sid.
		/// </summary>
		public static int AddWinningAttr(JobWinningAttribute winningAttr, int jobId, CompanyUsers adminUser)
		{
			SqlParameter newSid = new SqlParameter("@newSid", SqlDbType.Int);
			newSid.Direction = ParameterDirection.Output;
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spI_MasterGWR", new SqlParameter("@kind", "Winning Attributes"),
					new SqlParameter("@description", winningAttr.Name), new SqlParameter("@positionNameSid", jobId),
					new SqlParameter("@subCatagorySid", winningAttr.JobWinningAttrCategory.ID),
					new SqlParameter("@isDisplayed", winningAttr.IsDisplayed), new SqlParameter("@createdBy", adminUser.Sid), newSid);
			}
			return Convert.ToInt32(newSid.Value);
		}
	}
}
