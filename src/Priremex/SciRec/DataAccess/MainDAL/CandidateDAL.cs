using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace Priremex.SciRec.DataAccess.MainDAL
{
	/// <summary>
	/// Candidate lists.
	/// </summary>
	public class CandidateDAL
	{
		public CandidateDAL()
		{
		}

		/// <summary>
		/// The candidates (not deleted), a row per job applied to, with createDate and Remarks.
		/// </summary>
		public DataSet GetPerCandidates()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_PerCandidates");
			}
		}

		/// <summary>
		/// The candidates (not deleted) who bought a CV writer's help, a row per job applied to,
		/// with Remarks.
		/// </summary>
		public DataSet GetPurchasedCandidate()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_PurchasedCandidates");
			}
		}

		/// <summary>
		/// The candidate's reward partners (RewardPartner); rtpName is not used.
		/// </summary>
		public ArrayList GetCandidateRTP(int candidateSid, string rtpName)
		{
			ArrayList partners = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_CandidateRTP",
					new SqlParameter("@candidateSid", candidateSid));
				while (reader.Read())
					partners.Add(new RewardPartner());
			}
			return partners;
		}
	}
}
