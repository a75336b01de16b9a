using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace SciRec.DBUtils
{
	/// <summary>
	/// Staged and free-form matrix entries, and the mass-mail tracking figures.
	/// </summary>
	public class TempGRWDBUtil
	{
		private TempGRWDBUtil()
		{
		}

		/// <summary>
		/// Clicks and registrations of the mass mails a day, for one source ("0" = all) and a
		/// date range (yyyy-M-dd, the upper bound excluded; "0" = no range): the date, clicks and
		/// registrations by mail and language, and each mail's total.
		/// </summary>
		public static DataSet GetMassMailList(string heardFrom, string dateFrom, string dateTo)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_MassMailList",
					new SqlParameter("@heardFrom", heardFrom), new SqlParameter("@dateFrom", dateFrom), new SqlParameter("@dateTo", dateTo));
			}
		}
	}
}
