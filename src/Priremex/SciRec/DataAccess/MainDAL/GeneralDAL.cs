using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using SciRec.DBUtils;

namespace Priremex.SciRec.DataAccess.MainDAL
{
	/// <summary>
	/// The site configuration rows.
	/// </summary>
	public class GeneralDAL
	{
		public GeneralDAL()
		{
		}

		/// <summary>
		/// The configuration rows keyed by name; each value gives its text through ToString().
		/// </summary>
		public Hashtable RetrieveConfiguration()
		{
			return GeneralDBUtil.RetrieveConfiguration();
		}

		public void UpdateConfiguration(string key, string value)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_Configuration",
					new SqlParameter("@configName", key), new SqlParameter("@configValue", value));
			}
		}
	}
}
