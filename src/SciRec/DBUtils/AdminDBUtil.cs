using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace SciRec.DBUtils
{
	/// <summary>
	/// Admin housekeeping.
	/// </summary>
	public class AdminDBUtil
	{
		private AdminDBUtil()
		{
		}

		/// <summary>
		/// Releases the exclusive Excel-project locks the user (e-mail address) holds; returns ""
		/// or the names of the projects being uploaded, which keep their lock.
		/// </summary>
		public static string ReleaseExclusiveLockForExcelProject(string userName)
		{
			string names = "";
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spU_ReleaseExclusiveLockForExcelProject",
					new SqlParameter("@userName", userName));
				while (reader.Read())
					names += (names.Length > 0 ? ", " : "") + reader["projectName"];
			}
			return names;
		}
	}
}
