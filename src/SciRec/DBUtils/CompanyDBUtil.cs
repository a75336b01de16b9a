using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;

namespace SciRec.DBUtils
{
	/// <summary>
	/// Companies, their users and postings. The lingo arguments are not used: the data has one
	/// language.
	/// </summary>
	public class CompanyDBUtil
	{
		/// <summary>
		/// Only static members; the private constructor keeps it from being created.
		/// </summary>
		private CompanyDBUtil()
		{
		}

		/// <summary>
		/// The posting (one Position), or an empty list.
		/// </summary>
		public static ArrayList retrievePosition(int positionSid, string lingo)
		{
			// spS_Position also feeds retrieveShortJobSummary, RetrievePositionFilters and
			// RetrieveEntirePosition. Each reads different columns of the same row, so a change to
			// its columns affects all four.
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_Position",
					new SqlParameter("@positionSid", positionSid));
				// Every row becomes a Position; callers take the first.
				while (reader.Read())
				{
					Position position = new Position();
					position.Sid = Convert.ToInt32(reader["positionSid"]);
					position.SummaryPositionTitle = reader["summaryPositionTitle"].ToString();
					position.positionName = reader["positionName"].ToString();
					// creationDate and baseValue must hold values, since Convert throws on DBNull.
					position.CreationDate = Convert.ToDateTime(reader["creationDate"]);
					position.CompanyName = reader["companyName"].ToString();
					position.CreatedBy_firstName = reader["firstName"].ToString();
					position.CreatedBy_middleName = reader["middleName"].ToString();
					position.CreatedBy_lastName = reader["lastName"].ToString();
					position.Status = reader["statusName"].ToString();
					position.BaseValue = Convert.ToDecimal(reader["baseValue"]);
					position.DirectSupervisor = reader["directSupervisor"].ToString();
					// A null report count leaves the property at its default. Convert.ToInt16
					// throws on values above 32767.
					if (reader["numTotalReports"] != DBNull.Value)
						position.NumTotalReports = Convert.ToInt16(reader["numTotalReports"]);
					// ToString turns a null column into an empty string, so the ten report lines
					// need no null check.
					position.FirstLineReports1 = reader["firstLineReports1"].ToString();
					position.FirstLineReports2 = reader["firstLineReports2"].ToString();
					position.FirstLineReports3 = reader["firstLineReports3"].ToString();
					position.FirstLineReports4 = reader["firstLineReports4"].ToString();
					position.FirstLineReports5 = reader["firstLineReports5"].ToString();
					position.FirstLineReports6 = reader["firstLineReports6"].ToString();
					position.FirstLineReports7 = reader["firstLineReports7"].ToString();
					position.FirstLineReports8 = reader["firstLineReports8"].ToString();
					position.FirstLineReports9 = reader["firstLineReports9"].ToString();
					position.FirstLineReports10 = reader["firstLineReports10"].ToString();
					position.NextPositionName = reader["nextPositionName"].ToString();
					list.Add(position);
				}
			}
			return list;
		}

		/// <summary>
		/// The candidates matched to the posting (OpenJobDetails): those of the first search only,
		/// or with firstSearch false all of them.
		/// </summary>
		public static ArrayList RetrieveOpenJobDetailsSelectedCandidates(int positionSid, bool firstSearch, string lingo)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_OpenJobDetailsSelectedCandidates",
					new SqlParameter("@positionSid", positionSid), new SqlParameter("@firstSearch", firstSearch));
				while (reader.Read())
				{
					OpenJobDetails details = new OpenJobDetails();
					details.Rank = Convert.ToInt32(reader["rankNo"]);
					details.CandidateSid = Convert.ToInt32(reader["candidateSid"]);
					details.SearchResult = Convert.ToInt32(reader["searchResult"]);
					details.InvitationStatus = reader["invitationStatus"].ToString();
					list.Add(details);
				}
			}
			return list;
		}

		/// <summary>
		/// The free-form summary of the posting (one ShortJobSummary), or an empty list.
		/// </summary>
		public static ArrayList retrieveShortJobSummary(int positionId, string lingo)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_Position",
					new SqlParameter("@positionSid", positionId));
				while (reader.Read())
				{
					ShortJobSummary summary = new ShortJobSummary();
					summary.CompanyId = Convert.ToInt32(reader["companySid"]);
					summary.PositionId = Convert.ToInt32(reader["positionSid"]);
					summary.Position = reader["positionName"].ToString();
					summary.CompDescription = reader["compDescription"].ToString();
					summary.GoalsAndRequirements = reader["goalsAndRequirements"].ToString();
					summary.QualificationAndRequirement = reader["qualificationAndRequirement"].ToString();
					summary.OtherInfo = reader["otherInfo"].ToString();
					list.Add(summary);
				}
			}
			return list;
		}

		/// <summary>
		/// The company (one Company with its logo), or an empty list.
		/// </summary>
		public static ArrayList RetrieveCompany(int companyId, string lingo)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_CompanyLogo",
					new SqlParameter("@companySid", companyId));
				while (reader.Read())
				{
					Company company = new Company();
					// The as cast gives null for a DBNull logo, so a company without a logo gets a
					// null Logo instead of an exception.
					company.Logo = reader["logo"] as byte[];
					list.Add(company);
				}
			}
			return list;
		}

		/// <summary>
		/// The regions and industries the posting requires (one PositionFilters), or an empty list.
		/// </summary>
		public static ArrayList RetrievePositionFilters(int positionSid, string lingo)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_Position",
					new SqlParameter("@positionSid", positionSid));
				while (reader.Read())
				{
					PositionFilters filters = new PositionFilters();
					// These bit columns must hold values; Convert.ToBoolean throws on DBNull.
					filters.IsGeographicalCoverage1 = Convert.ToBoolean(reader["isGeographicalCoverage1"]);
					filters.IsGeographicalCoverage2 = Convert.ToBoolean(reader["isGeographicalCoverage2"]);
					filters.IsGeographicalCoverage3 = Convert.ToBoolean(reader["isGeographicalCoverage3"]);
					filters.IsIndustry1 = Convert.ToBoolean(reader["isIndustry1"]);
					filters.IsIndustry2 = Convert.ToBoolean(reader["isIndustry2"]);
					filters.IsIndustry3 = Convert.ToBoolean(reader["isIndustry3"]);
					list.Add(filters);
				}
			}
			return list;
		}

		/// <summary>
		/// Sets the posting's reward and whether it is calculated.
		/// </summary>
		public static void updateJobReward(int positionSid, decimal reward, bool calculate)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_JobReward",
					new SqlParameter("@positionSid", positionSid), new SqlParameter("@reward", reward),
					new SqlParameter("@calculate", calculate));
			}
		}

		/// <summary>
		/// The active companies (deleted ones included): companySid, name, isDeleted.
		/// </summary>
		public static DataSet BrowseActiveCompany()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				// The DataSet is filled before the using block closes the connection.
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
				// Only the first result set is returned.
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
				// ExecuteScalar returns null when no row matches, and Convert.ToInt32(null) is 0,
				// which gives the "0 when none" result.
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
