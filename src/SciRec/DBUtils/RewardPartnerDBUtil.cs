using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace SciRec.DBUtils
{
	/// <summary>
	/// Reward partners and their point currencies.
	/// </summary>
	public class RewardPartnerDBUtil
	{
		/// <summary>
		/// Every member is static; the private constructor keeps the class from being instantiated.
		/// </summary>
		private RewardPartnerDBUtil()
		{
		}

		#region Reward partners

		/// <summary>
		/// Every partner: Sid, providerName, isDeleted.
		/// </summary>
		public static DataSet BrowseRewardPartner()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				// The data set is filled before the connection is disposed; returning inside the
				// using block still disposes it.
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_BrowseRewardPartner");
			}
		}

		/// <summary>
		/// The partner with this sid (an empty list when there is none).
		/// </summary>
		public static ArrayList RetrieveRewardPartner(int sid)
		{
			// No matching row leaves the list empty, never null, so callers test Count.
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				// Every row is read inside the using block, while the connection is still open.
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_RewardPartner",
					new SqlParameter("@sid", sid));
				while (reader.Read())
				{
					RewardPartner rt = new RewardPartner();
					// A NULL text column becomes "" through DBNull.ToString(), but a NULL sid,
					// currencyOfPoint or ratio makes Convert throw InvalidCastException.
					rt.Sid = Convert.ToInt32(reader["sid"]);
					rt.ProviderName = reader["providerName"].ToString();
					rt.ContactPersonName = reader["contactPersonName"].ToString();
					rt.ContactPersonEmail = reader["contactPersonEmail"].ToString();
					rt.ContactPersonPhone = reader["contactPersonPhone"].ToString();
					rt.FaxNo = reader["faxNo"].ToString();
					rt.MailingAddress1 = reader["mailingAddress1"].ToString();
					rt.MailingAddress2 = reader["mailingAddress2"].ToString();
					rt.PrimaryColor = reader["primaryColor"].ToString();
					rt.SecondaryColor = reader["secondaryColor"].ToString();
					rt.Disclaimer = reader["disclaimer"].ToString();
					rt.CurrencyOfPoint = Convert.ToInt32(reader["currencyOfPoint"]);
					rt.Ratio = Convert.ToDecimal(reader["ratio"]);
					rt.PointSymbol = reader["pointSymbol"].ToString();
					rt.ProviderStatus = reader["providerStatus"].ToString();
					rt.ProgramDescription = reader["programDescription"].ToString();
					rt.UrlOfProvider = reader["urlOfProvider"].ToString();
					list.Add(rt);
				}
			}
			return list;
		}

		/// <summary>
		/// Adds the partner and returns it with its new Sid.
		/// </summary>
		public static RewardPartner InsertRewardPartner(RewardPartner rt)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				// This is an output parameter. The procedure assigns the new sid, which can be
				// read only after ExecuteNonQuery has returned.
				SqlParameter sid = new SqlParameter("@sid", SqlDbType.Int);
				sid.Direction = ParameterDirection.Output;
				// GetParameters puts this sid first, so insert and update send the same list apart
				// from the sid's direction.
				SqlParameter[] parameters = GetParameters(rt, sid);
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spI_RewardPartner", parameters);
				// The cast throws InvalidCastException if the procedure leaves @sid NULL.
				rt.Sid = (int)sid.Value;
			}
			// The same object is returned, so the caller's rt already carries the new Sid.
			return rt;
		}

		public static void UpdateRewardPartner(RewardPartner rt)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_RewardPartner",
					GetParameters(rt, new SqlParameter("@sid", rt.Sid)));
			}
		}

		/// <summary>
		/// Marks the partner deleted, or restores it.
		/// </summary>
		public static void UpdateRewardPartner_isDeleted(int sid, bool isDeleted)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_RewardPartner_isDeleted",
					new SqlParameter("@sid", sid), new SqlParameter("@isDeleted", isDeleted));
			}
		}

		private static SqlParameter[] GetParameters(RewardPartner rt, SqlParameter sid)
		{
			return new SqlParameter[] {
				sid,
				new SqlParameter("@providerName", rt.ProviderName),
				new SqlParameter("@contactPersonName", rt.ContactPersonName),
				new SqlParameter("@contactPersonEmail", rt.ContactPersonEmail),
				new SqlParameter("@contactPersonPhone", rt.ContactPersonPhone),
				new SqlParameter("@faxNo", rt.FaxNo),
				new SqlParameter("@mailingAddress1", rt.MailingAddress1),
				new SqlParameter("@mailingAddress2", rt.MailingAddress2),
				new SqlParameter("@primaryColor", rt.PrimaryColor),
				new SqlParameter("@secondaryColor", rt.SecondaryColor),
				new SqlParameter("@disclaimer", rt.Disclaimer),
				new SqlParameter("@currencyOfPoint", rt.CurrencyOfPoint),
				new SqlParameter("@ratio", rt.Ratio),
				new SqlParameter("@pointSymbol", rt.PointSymbol),
				new SqlParameter("@providerStatus", rt.ProviderStatus),
				new SqlParameter("@programDescription", rt.ProgramDescription),
				new SqlParameter("@urlOfProvider", rt.UrlOfProvider) };
		}

		#endregion

		#region Point currencies

		/// <summary>
		/// Adds a point currency and gives back its sid.
		/// </summary>
		public static void InsertRTPCurrency(out int sid, string currencyName, decimal rate, string symbol, DateTime createdDate, int createdBy)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				// If ExecuteNonQuery throws, the exception propagates before sid is assigned.
				SqlParameter paramSid = new SqlParameter("@sid", SqlDbType.Int);
				paramSid.Direction = ParameterDirection.Output;
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spI_RTPCurrency", paramSid,
					new SqlParameter("@currencyName", currencyName), new SqlParameter("@rate", rate),
					new SqlParameter("@symbol", symbol), new SqlParameter("@createdDate", createdDate),
					new SqlParameter("@createdBy", createdBy));
				sid = (int)paramSid.Value;
			}
		}

		/// <summary>
		/// The currency with this sid, or every currency when sid is 0.
		/// </summary>
		public static ArrayList RetrieveRTPCurrency(int sid)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_RTPCurrency",
					new SqlParameter("@sid", sid));
				while (reader.Read())
				{
					RTPCurrency currency = new RTPCurrency();
					// The same NULL rule as for partners applies: text columns give "", and a NULL
					// sid or rate throws.
					currency.Sid = Convert.ToInt32(reader["sid"]);
					currency.CurrencyName = reader["currencyName"].ToString();
					currency.Symbol = reader["symbol"].ToString();
					currency.Rate = Convert.ToDecimal(reader["rate"]);
					list.Add(currency);
				}
			}
			return list;
		}

		/// <summary>
		/// Sets the currency's rate and records the change in the audit list.
		/// </summary>
		public static void UpdateRTPCurrency_Rate(int sid, decimal rate, DateTime modifiedDate, int modifiedBy)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_RTPCurrency_Rate",
					new SqlParameter("@sid", sid), new SqlParameter("@rate", rate),
					new SqlParameter("@modifiedDate", modifiedDate), new SqlParameter("@modifiedBy", modifiedBy));
			}
		}

		/// <summary>
		/// The rate changes, newest first; Sid is the change's own number.
		/// </summary>
		public static ArrayList RetrieveRTPCurrencyAudit()
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_RTPCurrencyAudit");
				while (reader.Read())
				{
					// These rows are audit entries. Sid is the change's number, not the
					// currency's, and Symbol stays unset.
					RTPCurrency currency = new RTPCurrency();
					currency.Sid = Convert.ToInt32(reader["sid"]);
					currency.CurrencyName = reader["currencyName"].ToString();
					currency.Rate = Convert.ToDecimal(reader["rate"]);
					// A NULL modifiedDate makes Convert.ToDateTime throw InvalidCastException.
					currency.ModifiedDate = Convert.ToDateTime(reader["modifiedDate"]);
					list.Add(currency);
				}
			}
			return list;
		}

		#endregion
	}
}
