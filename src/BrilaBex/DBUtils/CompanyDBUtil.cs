using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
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
		/// <summary>
		/// Private constructor: only static members.
		/// </summary>
		private CompanyDBUtil()
		{
		}

		/// <summary>
		/// The company user with this e-mail address and password, or null.
		/// </summary>
		public static CompanyUsers RetrieveCompanySid(string email, string password)
		{
			// The using closes the connection on every return, including the early null. The
			// reader is fully used before then.
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				// Only the e-mail is trimmed; the password is hashed as typed, spaces included.
				// The procedure compares against the stored hash form.
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_RetrieveCompanySid",
					new SqlParameter("@emailAddress", email.Trim()),
					new SqlParameter("@password", GetEncryptPassword(password)));
				// Only the first matching row is used.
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
			// Each byte becomes two lowercase hex digits, so the 32-byte digest gives 64
			// characters; byte 0x0A gives "0a".
			byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(password));
			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash)
				sb.Append(b.ToString("x2"));
			return sb.ToString();
		}

		/// <summary>
		/// The raw SHA-256 digest of the password's UTF-8 text (the binary twin of GetEncryptPassword).
		/// </summary>
		public static byte[] EncryptString(string password)
		{
			// Always 32 bytes: the same digest GetEncryptPassword writes as hex.
			return SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(password));
		}

		/// <summary>
		/// How many months a new password stays valid (the "PwdValidTimes" setting).
		/// </summary>
		public static int GetPwdValidTimesFromCfg()
		{
			return Convert.ToInt32(Brilabex.Admin.Framework.Environment.GetSetting("PwdValidTimes"));
		}

		/// <summary>
		/// The registrations not yet active, with their first user and status.
		/// </summary>
		public static DataSet BrowseNewCompany()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				// ExecuteDataset fills the DataSet before the connection closes, so it stays
				// usable after the using.
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_BrowseNewCompany");
			}
		}

		public static void UpdateTempCompany_isDeleted(int companySid, bool isDeleted)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_Company_isDeleted",
					new SqlParameter("@companySid", companySid), new SqlParameter("@isDeleted", isDeleted));
			}
		}

		/// <summary>
		/// The registration with this sid (a list of one Company, or empty).
		/// </summary>
		public static ArrayList RetrieveTempCompany(int companySid)
		{
			// Same procedure as RetrieveCompany; the empty lingo plays no part.
			return RetrieveCompany(companySid, "");
		}

		/// <summary>
		/// The company with this sid (a list of one Company, or empty); the names come in one
		/// language, so lingo is not needed.
		/// </summary>
		public static ArrayList RetrieveCompany(int companySid, string lingo)
		{
			ArrayList companies = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader r = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_Company",
					new SqlParameter("@companySid", companySid));
				while (r.Read())
				{
					Company c = new Company();
					c.Sid = Convert.ToInt32(r["companySid"]);
					c.Name = r["name"].ToString();
					c.Description = r["description"].ToString();
					c.Division = r["Division"].ToString();
					c.Address1 = r["Address1"].ToString();
					c.Address2 = r["Address2"].ToString();
					c.Address3 = r["Address3"].ToString();
					c.City = r["city"].ToString();
					c.ZipCode = r["ZipCode"].ToString();
					// NULL country or province becomes 0. The other Convert calls throw
					// InvalidCastException on a NULL column.
					c.CountrySid = r["countrySid"] == DBNull.Value ? 0 : Convert.ToInt32(r["countrySid"]);
					c.ProvinceSid = r["ProvinceSid"] == DBNull.Value ? 0 : Convert.ToInt32(r["ProvinceSid"]);
					c.Phone1Countrycode = r["Phone1Countrycode"].ToString();
					c.Phone2Areacode = r["Phone2Areacode"].ToString();
					c.Phone3Phone = r["Phone3Phone"].ToString();
					c.PhoneExt = r["PhoneExt"].ToString();
					c.Fax1Countrycode = r["Fax1Countrycode"].ToString();
					c.Fax2Areacode = r["Fax2Areacode"].ToString();
					c.Fax3Fax = r["Fax3Fax"].ToString();
					c.MobilePhone = r["MobilePhone"].ToString();
					c.RegNo = r["RegNo"].ToString();
					c.PostingNo = Convert.ToInt32(r["PostingNo"]);
					c.Website = r["Website"].ToString();
					c.PositionTitle = r["PositionTitle"].ToString();
					c.ContactEmail = r["ContactEmail"].ToString();
					c.ContactName = r["ContactName"].ToString();
					c.BlindAdName = r["BlindAdName"].ToString();
					// Convert.ToByte throws OverflowException for values above 255.
					c.Size = Convert.ToByte(r["size"]);
					c.Environment = Convert.ToByte(r["environment"]);
					c.Stage = Convert.ToByte(r["stage"]);
					c.Style = Convert.ToByte(r["style"]);
					c.Coverage = Convert.ToByte(r["coverage"]);
					c.TypeOfIndustry = Convert.ToByte(r["typeOfIndustry"]);
					// The as casts turn a NULL image into null instead of throwing.
					c.Logo = r["logo"] as byte[];
					c.MiniLogo = r["minilogo"] as byte[];
					c.FlashImage = r["flashImage"] as byte[];
					c.IsApplyBold = Convert.ToBoolean(r["isApplyBold"]);
					c.IsApplyColor = Convert.ToBoolean(r["isApplyColor"]);
					c.IsApplyAvator = Convert.ToBoolean(r["isApplyAvator"]);
					c.IsApplyFlash = Convert.ToBoolean(r["isApplyFlash"]);
					c.Password = r["password"].ToString();
					c.MailLanguage = r["mailLanguage"].ToString();
					c.Status = r["companyStatus"].ToString();
					c.IsDeleted = Convert.ToBoolean(r["isDeleted"]);
					companies.Add(c);
				}
			}
			return companies;
		}

		/// <summary>
		/// Saves the company's profile; a null logo keeps the stored one, an empty status the
		/// stored status.
		/// </summary>
		public static void UpdateCompany(Company c)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				// Logos go through Binary, so a null array reaches the procedure as DBNull.
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_Company",
					new SqlParameter("@companySid", c.Sid), new SqlParameter("@name", c.Name),
					new SqlParameter("@description", c.Description), new SqlParameter("@Division", c.Division),
					new SqlParameter("@Address1", c.Address1), new SqlParameter("@Address2", c.Address2),
					new SqlParameter("@Address3", c.Address3), new SqlParameter("@city", c.City),
					new SqlParameter("@ZipCode", c.ZipCode), new SqlParameter("@countrySid", c.CountrySid),
					new SqlParameter("@ProvinceSid", c.ProvinceSid), new SqlParameter("@Phone1Countrycode", c.Phone1Countrycode),
					new SqlParameter("@Phone2Areacode", c.Phone2Areacode), new SqlParameter("@Phone3Phone", c.Phone3Phone),
					new SqlParameter("@PhoneExt", c.PhoneExt), new SqlParameter("@Fax1Countrycode", c.Fax1Countrycode),
					new SqlParameter("@Fax2Areacode", c.Fax2Areacode), new SqlParameter("@Fax3Fax", c.Fax3Fax),
					new SqlParameter("@MobilePhone", c.MobilePhone), new SqlParameter("@RegNo", c.RegNo),
					new SqlParameter("@PostingNo", c.PostingNo), new SqlParameter("@Website", c.Website),
					new SqlParameter("@PositionTitle", c.PositionTitle), new SqlParameter("@ContactEmail", c.ContactEmail),
					new SqlParameter("@ContactName", c.ContactName), new SqlParameter("@BlindAdName", c.BlindAdName),
					new SqlParameter("@size", c.Size), new SqlParameter("@environment", c.Environment),
					new SqlParameter("@stage", c.Stage), new SqlParameter("@style", c.Style),
					new SqlParameter("@coverage", c.Coverage), new SqlParameter("@typeOfIndustry", c.TypeOfIndustry),
					new SqlParameter("@logo", Binary(c.Logo)), new SqlParameter("@minilogo", Binary(c.MiniLogo)),
					new SqlParameter("@companyStatus", c.Status));
			}
		}

		public static void UpdateCompanyBoldColor(int companySid, bool bold, bool color, bool avatar, bool flash, SqlBinary flashImage)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				// A null flashImage is sent as DBNull through Binary.
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_CompanyBoldColor",
					new SqlParameter("@companySid", companySid), new SqlParameter("@isApplyBold", bold),
					new SqlParameter("@isApplyColor", color), new SqlParameter("@isApplyAvator", avatar),
					new SqlParameter("@isApplyFlash", flash), new SqlParameter("@flashImage", Binary(flashImage)));
			}
		}

		/// <summary>
		/// The postings the company bought (PostingStatus), oldest first.
		/// </summary>
		public static ArrayList RetrievePostingStatus(int companySid)
		{
			ArrayList list = new ArrayList();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader r = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_PostingStatus",
					new SqlParameter("@companySid", companySid));
				while (r.Read())
				{
					PostingStatus ps = new PostingStatus();
					ps.CompanySid = Convert.ToInt32(r["companySid"]);
					ps.UserName = r["userName"].ToString();
					ps.PlanPurchase = Convert.ToInt32(r["planPurchase"]);
					list.Add(ps);
				}
			}
			return list;
		}

		/// <summary>
		/// Records a purchase of postings of the given status type (1 = bought).
		/// </summary>
		public static void insertPostingStatus(PostingStatus ps, int statusType)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spI_PostingStatus",
					new SqlParameter("@companySid", ps.CompanySid), new SqlParameter("@userName", ps.UserName),
					new SqlParameter("@planPurchase", ps.PlanPurchase), new SqlParameter("@statusType", statusType));
			}
		}

		/// <summary>
		/// The posting purchases of all companies not deleted, newest first (the payments).
		/// </summary>
		public static DataSet BrowsePayment()
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				// The DataSet is filled before the connection closes, so it outlives the using.
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_Payment");
			}
		}

		public static void UpdatePayment_isDeleted(int postingStatusSid, bool isDeleted)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "spU_PostingStatus_isDeleted",
					new SqlParameter("@postingStatusSid", postingStatusSid), new SqlParameter("@isDeleted", isDeleted));
			}
		}

		/// <summary>
		/// A null SqlBinary is sent as DBNull, otherwise as its bytes. A byte[] argument converts
		/// implicitly, and null becomes SqlBinary.Null.
		/// </summary>
		private static object Binary(SqlBinary value)
		{
			return value.IsNull ? (object)DBNull.Value : value.Value;
		}
	}
}
