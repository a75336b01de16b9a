using Microsoft.ApplicationBlocks.Data;

namespace Brilabex.Admin.Framework.DataClasses.Parameters
{
	/// <summary>
	/// The connection of the pr_GetCandidates stored procedure, which takes no parameters.
	/// </summary>
	public class pr_GetCandidates
	{
		private string connectionString = "";

		/// <summary>
		/// Errors are always thrown.
		/// </summary>
		public pr_GetCandidates(bool throwExceptionOnError)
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
	}
}
