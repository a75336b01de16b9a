using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace Brilabex.Admin.Biz.Service
{
	/// <summary>
	/// The posting report.
	/// </summary>
	public class JobPostingService
	{
		private JobPostingService()
		{
		}

		/// <summary>
		/// The postings made from the day of fromDate to the day of toDate, of the status named
		/// (null: all), sorted by sortField: sid, creationDate, jobTitle, companyName, submitter,
		/// jobPoints, status, companySid, closedDate.
		/// </summary>
		public static DataView GetListPositions(DateTime fromDate, DateTime toDate, string status, string sortField)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				DataView dv = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_ListPositions",
					new SqlParameter("@fromDate", fromDate), new SqlParameter("@toDate", toDate),
					new SqlParameter("@status", status == null ? (object)DBNull.Value : status)).Tables[0].DefaultView;
				dv.Sort = sortField;
				return dv;
			}
		}
	}
}
