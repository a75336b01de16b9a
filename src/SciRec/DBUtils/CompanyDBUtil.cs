using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace SciRec.DBUtils
{
	/// <summary>
	/// Companies and company users as the admin pages browse and change them.
	/// </summary>
	public class CompanyDBUtil
	{
		private CompanyDBUtil()
		{
		}

		/// <summary>
		/// The active companies (deleted ones included): companySid, name, isDeleted.
		/// </summary>
		public static DataSet BrowseActiveCompany()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_BrowseActiveCompany");
			}
		}

		public static void UpdateCompany_isDeleted(int companySid, bool isDeleted)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_Company_isDeleted",
					new SqlParameter("@companySid", companySid), new SqlParameter("@isDeleted", isDeleted));
			}
		}

		/// <summary>
		/// The company's positions: positionSid, position_description.
		/// </summary>
		public static DataSet GetCompanyPosition(int companySid)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_CompanyPosition",
					new SqlParameter("@companySid", companySid));
			}
		}

		/// <summary>
		/// The user types: Sid, UserType (the name).
		/// </summary>
		public static DataTable GetAllUserType()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_UserType").Tables[0];
			}
		}

		/// <summary>
		/// The admin type of the user with this e-mail address (1 = senior admin), 0 when none.
		/// </summary>
		public static int RetrieveAdminType(string email)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.StoredProcedure, "spS_AdminType",
					new SqlParameter("@emailAddress", email)));
			}
		}

		/// <summary>
		/// Sets the admin type ("0" or "1" = senior admin) of the user with this e-mail address.
		/// </summary>
		public static void UpdateAdminType(string email, string adminType)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_AdminType",
					new SqlParameter("@emailAddress", email), new SqlParameter("@adminType", Convert.ToInt32(adminType)));
			}
		}
	}
}
