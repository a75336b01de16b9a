// Stand-in for the Data Access Application Block's SqlHelper: runs a command on a
// SqlConnection (opened when closed) with the given parameters.
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
	public sealed class SqlHelper
	{
		/// <summary>The "ConnectionString" application setting.</summary>
		public static string CONN_STRING_NON_DTC
		{
			get { return ConfigurationManager.AppSettings["ConnectionString"]; }
		}

		private SqlHelper() {}

		public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			return PrepareCommand(connection, commandType, commandText, commandParameters).ExecuteReader();
		}

		public static object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			return PrepareCommand(connection, commandType, commandText, commandParameters).ExecuteScalar();
		}

		public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			return PrepareCommand(connection, commandType, commandText, commandParameters).ExecuteNonQuery();
		}

		public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			DataSet ds = new DataSet();
			new SqlDataAdapter(PrepareCommand(connection, commandType, commandText, commandParameters)).Fill(ds);
			return ds;
		}

		private static SqlCommand PrepareCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
		{
			// The stub opens the connection and leaves it open. The application block instead
			// closes a connection it opened itself.
			if (connection.State != ConnectionState.Open)
				connection.Open();
			SqlCommand command = new SqlCommand(commandText, connection);
			command.CommandType = commandType;
			if (commandParameters != null)
				command.Parameters.AddRange(commandParameters);
			return command;
		}
	}
}
