using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace SciRec.DBUtils
{
	/// <summary>
	/// Site-wide data.
	/// </summary>
	public class GeneralDBUtil
	{
		private GeneralDBUtil()
		{
		}

		/// <summary>
		/// The configuration rows, keyed by name.
		/// </summary>
		public static Hashtable RetrieveConfiguration()
		{
			Hashtable hshConfiguration = new Hashtable();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_Configuration");
				while (reader.Read())
				{
					Configuration config = new Configuration();
					config.ConfigValue = reader["configValue"].ToString();
					hshConfiguration[reader["configName"].ToString()] = config;
				}
			}
			return hshConfiguration;
		}

		/// <summary>
		/// Sets the combination's Sid: -1 when it is not applicable, 0 when it has no data set,
		/// else its data set.
		/// </summary>
		public static void NonApplicableMatrixCombinations_Select(Brilabex.Admin.Biz.Entity.Common.JobMatrix jobMatrix)
		{
			SqlParameter sid = new SqlParameter("@sid", SqlDbType.Int);
			sid.Direction = ParameterDirection.Output;
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spS_NonApplicableMatrixCombinations",
					new SqlParameter("@managementFunctionSid", jobMatrix.ManagementFunctionSid), new SqlParameter("@levelSid", jobMatrix.LevelSid),
					new SqlParameter("@businessFunctionSid", jobMatrix.BusinessFunctionSid), new SqlParameter("@industrySid", jobMatrix.IndustrySid), sid);
			}
			jobMatrix.Sid = Convert.ToInt32(sid.Value);
		}

		/// <summary>
		/// The master entry of a kind ("Goals", "Responsibilities", "WinningAttributes",
		/// "Characters") with this text, or 0.
		/// </summary>
		public static int GetGRWCMasterSid(string description, string kind, string lingo)
		{
			SqlParameter sid = new SqlParameter("@sid", SqlDbType.Int);
			sid.Direction = ParameterDirection.Output;
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spS_GRWCMasterSid", new SqlParameter("@description", description),
					new SqlParameter("@kind", kind), new SqlParameter("@lingo", lingo), sid);
			}
			return Convert.ToInt32(sid.Value);

		/// The currencies (the reward partners' point currencies), sid to name, in sid order.
		/// </summary>
		public static SortedList GetCurrencyMaster()
		{
			SortedList currencies = new SortedList();
			foreach (RTPCurrency currency in RewardPartnerDBUtil.RetrieveRTPCurrency(0))
				currencies[currency.Sid] = currency.CurrencyName;
			return currencies;
		}
	}
}
