using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace SciRec.DBUtils
{
	/// <summary>
	/// The rewards candidates earn on the jobs they applied to, until they are reconciled.
	/// </summary>
	public class OpenJobStatusDBUtil
	{
		private OpenJobStatusDBUtil()
		{
		}

		/// <summary>
		/// The RewardBalance of each candidate (of all when candidateSid is 0) with rewards not yet
		/// reconciled; the flag is not used.
		/// </summary>
		public static ArrayList GetCandidateReward(int candidateSid, bool flag)
		{
			ArrayList rewards = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_CandidateReward",
					new SqlParameter("@candidateSid", candidateSid));
				while (reader.Read())
				{
					RewardBalance reward = new RewardBalance();
					reward.Sid = Convert.ToInt32(reader["Sid"]);
					reward.Name = reader["Name"].ToString();
					reward.Email = reader["Email"].ToString();
					reward.Balance = Convert.ToDecimal(reader["Balance"]).ToString("0.00");
					rewards.Add(reward);
				}
			}
			return rewards;
		}

		/// <summary>
		/// The RewardBalanceDetail of each job making up the candidate's balance; the flag is not
		/// used.
		/// </summary>
		public static ArrayList GetRewardBalanceDetail(int candidateId, bool flag)
		{
			ArrayList details = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_RewardBalanceDetail",
					new SqlParameter("@candidateSid", candidateId));
				while (reader.Read())
				{
					RewardBalanceDetail detail = new RewardBalanceDetail();
					detail.PositionSid = Convert.ToInt32(reader["positionSid"]);
					detail.PositionName = reader["positionName"].ToString();
					detail.Reward = Convert.ToDecimal(reader["reward"]);
					details.Add(detail);
				}
			}
			return details;
		}

		/// <summary>
		/// Marks the candidate's rewards as reconciled (issued) or not.
		/// </summary>
		public static void OpenJobStatus_Update(int candidateSid, bool isReconciled)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_OpenJobStatus_Reconcile",
					new SqlParameter("@candidateSid", candidateSid), new SqlParameter("@isReconciled", isReconciled));
			}
		}
	}
}
