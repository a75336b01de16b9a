using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.ApplicationBlocks.Data;

namespace Brilabex.Admin.Framework.AbstractClasses
{
	/// <summary>
	/// One country of the country list (spS_CountryMaster_Display), found by its key.
	/// </summary>
	public class Abstract_CountryMaster
	{
		private string connectionString = "";
		private SqlConnection sqlConnection = null;
		private DataRow record = null;

		/// <summary>
		/// An empty string means the "ConnectionString" setting.
		/// </summary>
		public Abstract_CountryMaster(string connectionString)
		{
			this.connectionString = connectionString;
		}

		public Abstract_CountryMaster(SqlConnection sqlConnection)
		{
			this.sqlConnection = sqlConnection;
		}

		public void Reset()
		{
			record = null;
		}

		/// <summary>
		/// Loads the country with this key; false when the list has none.
		/// </summary>
		public bool Refresh(SqlInt32 PK_CountrySid)
		{
			SqlConnection conn = sqlConnection != null ? sqlConnection : new SqlConnection(connectionString.Length > 0 ? connectionString : SqlHelper.CONN_STRING_NON_DTC);
			DataSet ds = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_CountryMaster_Display");
			if (sqlConnection == null)
				conn.Dispose();
			DataRow[] rows = ds.Tables[0].Select("ID1 = " + PK_CountrySid.Value);
			record = rows.Length > 0 ? rows[0] : null;
			return record != null;
		}
	}
}
