using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Reflection;
using Microsoft.ApplicationBlocks.Data;

namespace Brilabex.Admin.Framework.DataClasses
{
	/// <summary>
	/// Base of the stored-procedure wrappers: runs the procedure named after the wrapper class with
	/// the Param_* properties of its parameter set.
	/// </summary>
	public abstract class StoredProcedure : IDisposable
	{
		private bool throwExceptionOnExecutionError;

		protected StoredProcedure(bool throwExceptionOnExecutionError)
		{
			this.throwExceptionOnExecutionError = throwExceptionOnExecutionError;
		}

		/// <summary>
		/// Runs the procedure; with a DataSet, its rows (from startRecord, at most maxRecords when that
		/// is above 0) fill a table named after the procedure. The outputs (SqlInt32 Param_*
		/// properties) are read back. False on failure when errors are not to be thrown.
		/// </summary>
		protected bool Run(ParameterSet parameters, DataSet dataSet, int startRecord, int maxRecords, params string[] outputs)
		{
			SqlConnection conn = parameters.SqlConnection;
			bool ownConnection = conn == null;
			if (ownConnection)
				conn = new SqlConnection(parameters.ConnectionString.Length > 0 ? parameters.ConnectionString : SqlHelper.CONN_STRING_NON_DTC);
			try
			{
				SqlCommand command = new SqlCommand(GetType().Name, conn);
				command.CommandType = CommandType.StoredProcedure;
				foreach (PropertyInfo property in parameters.GetType().GetProperties())
				{
					if (!property.Name.StartsWith("Param_"))
						continue;
					INullable value = (INullable)property.GetValue(parameters, null);
					SqlParameter parameter = command.Parameters.AddWithValue("@" + property.Name.Substring(6),
						value.IsNull ? DBNull.Value : value.GetType().GetProperty("Value").GetValue(value, null));
					if (Array.IndexOf(outputs, property.Name) >= 0)
					{
						parameter.Direction = ParameterDirection.InputOutput;
						parameter.SqlDbType = SqlDbType.Int;
					}
				}
				if (conn.State != ConnectionState.Open)
					conn.Open();
				if (dataSet == null)
					command.ExecuteNonQuery();
				else if (maxRecords > 0)
					new SqlDataAdapter(command).Fill(dataSet, startRecord, maxRecords, GetType().Name);
				else
					new SqlDataAdapter(command).Fill(dataSet, GetType().Name);
				foreach (string output in outputs)
				{
					object value = command.Parameters["@" + output.Substring(6)].Value;
					parameters.GetType().GetProperty(output).SetValue(parameters, value == DBNull.Value ? SqlInt32.Null : new SqlInt32(Convert.ToInt32(value)), null);
				}
				return true;
			}
			catch (Exception)
			{
				if (throwExceptionOnExecutionError)
					throw;
				return false;
			}
			finally
			{
				if (ownConnection)
					conn.Dispose();
			}
		}

		public void Dispose()
		{
		}
	}
}
