using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.ApplicationBlocks.Data;

namespace Brilabex.Admin.Framework.AbstractClasses
{
	/// <summary>
	/// One company user, loaded by its key; the user type comes as its name.
	/// </summary>
	public class Abstract_CompanyUsers
	{
		private string connectionString;
		private SqlString col_firstName;
		private SqlString col_middleName;
		private SqlString col_lastName;
		private SqlString col_emailAddress;
		private SqlString col_password;
		private SqlString col_userType;
		private SqlBoolean col_isAdmin;

		/// <summary>
		/// An empty string means the "ConnectionString" setting.
		/// </summary>
		public Abstract_CompanyUsers(string connectionString)
		{
			this.connectionString = connectionString;
			Reset();
		}

		/// <summary>
		/// Sets every column to null.
		/// </summary>
		public void Reset()
		{
			col_firstName = col_middleName = col_lastName = col_emailAddress = col_password = col_userType = SqlString.Null;
			col_isAdmin = SqlBoolean.Null;
		}

		/// <summary>
		/// Loads the user with this key; false (and the columns null) when there is none.
		/// </summary>
		public bool Refresh(SqlInt32 companyUserSid)
		{
			Reset();
			using (SqlConnection conn = new SqlConnection(connectionString.Length > 0 ? connectionString : SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_CompanyUsersByKey",
					new SqlParameter("@companyUserSid", companyUserSid.Value));
				if (!reader.Read())
					return false;
				col_firstName = reader.GetSqlString(reader.GetOrdinal("firstName"));
				col_middleName = reader.GetSqlString(reader.GetOrdinal("middleName"));
				col_lastName = reader.GetSqlString(reader.GetOrdinal("lastName"));
				col_emailAddress = reader.GetSqlString(reader.GetOrdinal("emailAddress"));
				col_password = reader.GetSqlString(reader.GetOrdinal("password"));
				col_userType = reader.GetSqlString(reader.GetOrdinal("userType"));
				col_isAdmin = Convert.ToBoolean(reader["isAdmin"]);
				return true;
			}
		}

		public SqlString Col_firstName
		{
			get { return col_firstName; }
		}

		public SqlString Col_middleName
		{
			get { return col_middleName; }
		}

		public SqlString Col_lastName
		{
			get { return col_lastName; }
		}

		public SqlString Col_emailAddress
		{
			get { return col_emailAddress; }
		}

		public SqlString Col_password
		{
			get { return col_password; }
		}

		public SqlString Col_userType
		{
			get { return col_userType; }
		}

		public SqlBoolean Col_isAdmin
		{
			get { return col_isAdmin; }
		}
	}
}
