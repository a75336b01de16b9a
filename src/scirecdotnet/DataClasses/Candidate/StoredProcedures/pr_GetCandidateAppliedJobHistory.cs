using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace scirecdotnet.DataClasses.Candidate.StoredProcedures
{
	/// <summary>
	/// Runs pr_GetCandidateAppliedJobHistory: the jobs a candidate applied to, latest first.
	/// </summary>
	public class pr_GetCandidateAppliedJobHistory
	{
		/// <summary>
		/// Errors are always thrown.
		/// </summary>
		public pr_GetCandidateAppliedJobHistory(bool throwExceptionOnError)
		{
		}

		public bool Execute(ref Parameters.pr_GetCandidateAppliedJobHistory parameters, ref DataSet dataSet)
		{
			using (SqlConnection conn = new SqlConnection(parameters.ConnectionString))
			{
				dataSet = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "pr_GetCandidateAppliedJobHistory",
					new SqlParameter("@CandidateSid", parameters.Param_CandidateSid),
					new SqlParameter("@rtpName", parameters.Param_rtpName));
			}
			return true;
		}
	}
}
