using System;
using System.Data.SqlClient;

namespace Brilabex.Admin.Framework.DataClasses
{
	/// <summary>
	/// Base of the parameter sets of the stored-procedure wrappers: each Param_X property is the
	/// procedure's parameter X (a null value passes NULL); the connection is chosen here.
	/// </summary>
	public abstract class ParameterSet : IDisposable
	{
		private string connectionString = "";
		private SqlConnection sqlConnection = null;

		/// <summary>
		/// An empty string means the "ConnectionString" setting.
		/// </summary>
		public void SetUpConnection(string connectionString)
		{
			this.connectionString = connectionString;
			this.sqlConnection = null;
		}

		/// <summary>
		/// The procedure runs on this connection, which stays open afterwards.
		/// </summary>
		public void SetUpConnection(SqlConnection sqlConnection)
		{
			this.sqlConnection = sqlConnection;
		}

		internal string ConnectionString
		{
			get { return connectionString; }
		}

		internal SqlConnection SqlConnection
		{
			get { return sqlConnection; }
		}

		public void Dispose()
		{
		}
	}
}
