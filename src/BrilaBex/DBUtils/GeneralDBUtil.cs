using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity.Common;

namespace BrilaBex.DBUtils
{
	/// <summary>
	/// Look-up lists. The lingo arguments are not used: the lists have one language.
	/// </summary>
	public class GeneralDBUtil
	{
		private GeneralDBUtil()
		{
		}

		/// <summary>
		/// The management functions (ManagementFunctionEntity), by name.
		/// </summary>
		public static ArrayList RetrieveManagementFunctionList(string lingo)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_ManagementFunction");
				while (reader.Read())
				{
					ManagementFunctionEntity entity = new ManagementFunctionEntity();
					entity.Sid = Convert.ToInt32(reader["sid"]);
					entity.Description = reader["description"].ToString();
					list.Add(entity);
				}
			}
			return list;
		}

		/// <summary>
		/// The industries (IndustryEntity), by name.
		/// </summary>
		public static ArrayList RetrieveIndustryList(string lingo)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_Industry");
				while (reader.Read())
				{
					IndustryEntity entity = new IndustryEntity();
					entity.IndustrySid = Convert.ToInt32(reader["sid"]);
					entity.Description = reader["description"].ToString();
					list.Add(entity);
				}
			}
			return list;
		}
	}
}
