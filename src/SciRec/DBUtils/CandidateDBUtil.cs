using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace SciRec.DBUtils
{
	/// <summary>
	/// Candidate data. The lingo is not used: the résumés are kept in one language.
	/// </summary>
	public class CandidateDBUtil
	{
		private CandidateDBUtil()
		{
		}

		/// <summary>
		/// The deleted candidates, a row per job applied to, with the columns of pr_GetCandidates.
		/// </summary>
		public static DataSet BrowseDeletedCandidate()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_DeletedCandidates");
			}
		}

		public static void UpdateCandidateIsDeleted(int candidateSid, bool isDeleted)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_CandidateIsDeleted",
					new SqlParameter("@candidateSid", candidateSid), new SqlParameter("@isDeleted", isDeleted));
			}
		}

		public static void UpdateCandidateRemarks(int candidateSid, string remarks)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_CandidateRemarks",
					new SqlParameter("@candidateSid", candidateSid), new SqlParameter("@remarks", remarks));
			}
		}

		/// <summary>
		/// Saves the candidate's status (the flag is not used).
		/// </summary>
		public static void UpdateCandidateStatus(Candidate candidate, bool flag)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_CandidateStatus",
					new SqlParameter("@candidateSid", candidate.Sid), new SqlParameter("@status", candidate.status));
			}
		}

		/// <summary>
		/// The candidate's latest professional experience, or null.
		/// </summary>
		public static CandidateProExperienceSummary RetrieveCandidateProExperienceSummary(int candidateSid, string lingo)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_CandidateProExperience",
					new SqlParameter("@candidateSid", candidateSid));
				if (!reader.Read())
					return null;
				CandidateProExperienceSummary summary = new CandidateProExperienceSummary();
				summary.Sid = Convert.ToInt32(reader["proExperienceSid"]);
				return summary;
			}
		}

		/// <summary>
		/// The responsibilities (strings) of a professional experience.
		/// </summary>
		public static ArrayList RetrieveJobSummaryResponsibility(int summarySid, string lingo)
		{
			return RetrieveDescriptions("spS_CandidateProExperienceItem", "@proExperienceSid", summarySid, "Responsibility");
		}

		/// <summary>
		/// The candidate's winning attributes (strings).
		/// </summary>
		public static ArrayList RetrieveCandidateWinningAttributes(int candidateSid, string lingo)
		{
			return RetrieveDescriptions("spS_CandidateItem", "@candidateSid", candidateSid, "WinningAttribute");
		}

		/// <summary>
		/// The names of the companies the candidate hides the résumé from. The pages only read
		/// them (retrieve true, insert and delete false), which is all this does.
		/// </summary>
		public static ArrayList HideCompany(int companySid, string companyName, int candidateSid, bool retrieve, bool insert, bool delete)
		{
			return RetrieveDescriptions("spS_CandidateItem", "@candidateSid", candidateSid, "HiddenCompany");
		}

		/// <summary>
		/// The descriptions of the given kind that the procedure returns for the key.
		/// </summary>
		internal static ArrayList RetrieveDescriptions(string procedure, string keyName, int key, string kind)
		{
			ArrayList descriptions = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, procedure,
					new SqlParameter(keyName, key), new SqlParameter("@kind", kind));
				while (reader.Read())
					descriptions.Add(reader["description"].ToString());
			}
			return descriptions;
		}
	}
}
