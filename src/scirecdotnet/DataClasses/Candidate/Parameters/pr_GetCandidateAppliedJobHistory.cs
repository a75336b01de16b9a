using Microsoft.ApplicationBlocks.Data;

namespace scirecdotnet.DataClasses.Candidate.Parameters
{
	/// <summary>
	/// The connection and the parameters of the pr_GetCandidateAppliedJobHistory stored procedure.
	/// </summary>
	public class pr_GetCandidateAppliedJobHistory
	{
		private string connectionString = "";
		private int candidateSid = 0;
		private string rtpName = "";

		/// <summary>
		/// Errors are always thrown.
		/// </summary>
		public pr_GetCandidateAppliedJobHistory(bool throwExceptionOnError)
		{
		}

		/// <summary>
		/// An empty connection string stands for the ConnectionString setting.
		/// </summary>
		public void SetUpConnection(string connectionString)
		{
			this.connectionString = connectionString.Length > 0 ? connectionString : SqlHelper.CONN_STRING_NON_DTC;
		}

		public string ConnectionString
		{
			get { return connectionString; }
		}

		public int Param_CandidateSid
		{
			get { return candidateSid; }
			set { candidateSid = value; }
		}

		public string Param_rtpName
		{
			get { return rtpName; }
			set { rtpName = value; }
		}
	}
}
