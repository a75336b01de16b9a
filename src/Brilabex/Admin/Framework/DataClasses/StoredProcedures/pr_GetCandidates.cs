using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace Brilabex.Admin.Framework.DataClasses.StoredProcedures
{
	/// <summary>
	/// Runs pr_GetCandidates: a row per candidate (not deleted) and job applied to.
	/// </summary>
	public class pr_GetCandidates
	{
		/// <summary>
		/// Errors are always thrown.
		/// </summary>
		public pr_GetCandidates(bool throwExceptionOnError)
		{
		}

		public bool Execute(ref Parameters.pr_GetCandidates parameters, ref DataSet dataSet)
		{
			using (SqlConnection conn = new SqlConnection(parameters.ConnectionString))
			{
				dataSet = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "pr_GetCandidates");
			}
			return true;
		}
	}
}
