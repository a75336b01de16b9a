using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Entity.Common;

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
		/// The candidate's LanguageRelatedCriteriaEntity answers: the languages in order, then the
		/// supervisor question. Only reading a candidate's answers is done here; the other
		/// arguments are not used.
		/// </summary>
		public static ArrayList LanguageRelatedCriteria(int positionSid, int candidateSid, int languageSid, int situationSid, int writeReport,
			int makePresentation, int directSupervisorSid, bool retrieve, bool insert, bool delete, int placeInList, string lingo)
		{
			ArrayList answers = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_CandidateLanguage",
					new SqlParameter("@candidateSid", candidateSid));
				while (reader.Read())
				{
					LanguageRelatedCriteriaEntity answer = new LanguageRelatedCriteriaEntity();
					answer.PlaceInList = Convert.ToInt32(reader["placeInList"]);
					answer.Language = reader["language"].ToString();
					answer.WriteReport = reader["writeReport"].ToString();
					answer.MakePresentation = reader["makePresentation"].ToString();
					answer.DirectSupervisorSid = Convert.ToInt32(reader["directSupervisorSid"]);
					answer.DirectSupervisor = reader["directSupervisor"].ToString();
					answers.Add(answer);
				}
			}
			return answers;
		}

		/// <summary>
		/// The sign-ins logged between the two dates (MM/dd/yyyy, both days included; "" = open).
		/// </summary>
		public static DataView RetrieveLoginAudit(string fromDate, string toDate)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_LoginAudit",
					new SqlParameter("@fromDate", fromDate), new SqlParameter("@toDate", toDate)).Tables[0].DefaultView;
			}
		}

		/// <summary>
		/// The id of the master entry of a kind ("Goals", "Responsibilities", "WinningAttributes",
		/// "Characters") whose text is the name (case aside), or 0 when there is none. Every entry
		/// is in one language, so lingo does not narrow the search.
		/// </summary>
		public static int GetGRWCMasterSid(string name, string table, string lingo)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.StoredProcedure, "spS_GRWCMasterSid",
					new SqlParameter("@description", name), new SqlParameter("@kind", table)));
			}
		}

		/// <summary>
		/// The currencies (the reward partners' point currencies), sid to name, in sid order.
		/// </summary>
		public static SortedList GetCurrencyMaster()
		{
			SortedList currencies = new SortedList();
			foreach (RTPCurrency currency in RewardPartnerDBUtil.RetrieveRTPCurrency(0))
				currencies[currency.Sid] = currency.CurrencyName;
			return currencies;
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
	}
}
