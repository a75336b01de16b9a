using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>
	/// Company and company-user data.
	/// </summary>
	public class CompanyDBUtil
	{
		private CompanyDBUtil()
		{
		}

		/// <summary>
		/// The company user with this e-mail address and password, or null.
		/// </summary>
		public static CompanyUsers RetrieveCompanySid(string email, string password)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_RetrieveCompanySid",
					new SqlParameter("@emailAddress", email.Trim()),
					new SqlParameter("@password", GetEncryptPassword(password)));
				if (!reader.Read())
					return null;
				CompanyUsers user = new CompanyUsers();
				user.Sid = Convert.ToInt32(reader["companyUserSid"]);
				user.EmailAddress = reader["emailAddress"].ToString();
				user.FirstName = reader["firstName"].ToString();
				user.LastName = reader["lastName"].ToString();
				user.IsAdmin = Convert.ToBoolean(reader["isAdmin"]);
				user.SeniorAdmin = Convert.ToBoolean(reader["seniorAdmin"]);
				user.AdminUserType = Convert.ToInt32(reader["adminUserType"]);
				return user;
			}
		}

		/// <summary>
		/// The stored form of a password: the hex SHA-256 hash of its UTF-8 text.
		/// </summary>
		public static string GetEncryptPassword(string password)
		{
			byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(password));
			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash)
				sb.Append(b.ToString("x2"));
			return sb.ToString();
		}
	}
}
