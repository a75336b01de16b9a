using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace BrilaBex.DBUtils
{
	/// <summary>
	/// The job-spec search: postings, companies and their users.
	/// </summary>
	public class CopyJobSpecsDBUtil
	{
		private CopyJobSpecsDBUtil()
		{
		}

		/// <summary>
		/// The companies as MatrixEntity (sid and name).
		/// </summary>
		public static ArrayList GetCompaniesInfo()
		{
			return GetList("spS_CompaniesInfo", "companySid", "name");
		}

		/// <summary>
		/// The postings (Position: Sid, positionName, CompanyName, CreationDate) whose id, company,
		/// management function or industry is sid, searchType being "jobSid", "companySid",
		/// "managementFunctionSid" or "industrySid"; with sid -1, those whose title or texts hold
		/// the text searchType.
		/// </summary>
		public static ArrayList GetPositionsInfo(int sid, string searchType)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_PositionsInfo",
					new SqlParameter("@sid", sid), new SqlParameter("@searchType", searchType));
				while (reader.Read())
				{
					Position position = new Position();
					position.Sid = Convert.ToInt32(reader["positionSid"]);
					position.positionName = reader["positionName"].ToString();
					position.CompanyName = reader["companyName"].ToString();
					position.CreationDate = Convert.ToDateTime(reader["creationDate"]);
					list.Add(position);
				}
			}
			return list;
		}

		/// <summary>
		/// The users of the company as MatrixEntity (sid and name).
		/// </summary>
		public static ArrayList GetUsersInfo(int companySid)
		{
			return GetList("spS_UsersInfo", "companyUserSid", "name", new SqlParameter("@companySid", companySid));
		}

		private static ArrayList GetList(string procedure, string sidColumn, string descriptionColumn, params SqlParameter[] parameters)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, procedure, parameters);
				while (reader.Read())
				{
					MatrixEntity entity = new MatrixEntity();
					entity.Sid = Convert.ToInt32(reader[sidColumn]);
					entity.Description = reader[descriptionColumn].ToString();
					list.Add(entity);
				}
			}
			return list;
		}
	}
}
