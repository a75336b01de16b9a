using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Brilabex.Admin.Biz.Entity;
using Brilabex.Admin.Biz.Service;

namespace SciRec.DBUtils
{
	/// <summary>
	/// Free-form goals, responsibilities, winning attributes and characters, their comparison
	/// with the master entries, the entries a comparison leaves to copy, and the mass-mail
	/// tracking figures.
	/// </summary>
	public class TempGRWDBUtil
	{
		/// <summary>
		/// Kinds as the data layer names them, their short type and their kind code.
		/// </summary>
		private static readonly string[] kinds = { "Goals", "Responsibilities", "Winning Attributes", "Characters" };
		private static readonly string[] types = { "Goal", "Resp", "Watr", "Char" };

		private TempGRWDBUtil()
		{
		}

		/// <summary>
		/// The entries of a matrix string ("sid:XY,...", Y = G, R or W) with their text: a table
		/// of MatrixSid, Kind and Description.
		/// </summary>
		public static DataSet GetNeedCopyList(string matrixString, int managementFunctionSid, int businessFunctionSid, int levelSid, int industrySid)
		{
			DataTable table = new DataTable();
			table.Columns.Add("MatrixSid");
			table.Columns.Add("Kind");
			table.Columns.Add("Description");
			foreach (string pair in matrixString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = pair.Split(':');
				int sid = Convert.ToInt32(parts[0]);
				BaseBizClass entry = parts[1][1] == 'G' ? (BaseBizClass)new JobGoal(sid) : parts[1][1] == 'R' ? (BaseBizClass)new JobResponsibility(sid) : new JobWinningAttribute(sid);
				table.Rows.Add(parts[0], kinds["GRW".IndexOf(parts[1][1])], entry.Name);
			}
			DataSet ds = new DataSet();
			ds.Tables.Add(table);
			return ds;
		}

		/// <summary>
		/// The free-form entries with these sids (comma-separated), keyed 1, 2, ... with the kind.
		/// </summary>
		public static Hashtable GetFFGRWEntryList(string sids, string type)
		{
			Hashtable entries = new Hashtable();
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_FFGRWEntryList", new SqlParameter("@sids", sids));
				while (reader.Read())
				{
					TempJALROFEN entry = new TempJALROFEN();
					entry.Sid = Convert.ToInt32(reader["sid"]);
					entry.Kind = type;
					entry.Description = reader["description"].ToString();
					entry.SubCategorySid = Convert.ToInt32(reader["subCategorySid"]);
					entries.Add(entries.Count + 1, entry);
				}
			}
			return entries;
		}

		/// <summary>
		/// The data set suggested for a free-form entry, or -1.
		/// </summary>
		public static int getDefaultMatrixSid(int sid, string type)
		{
			SqlParameter matrixSid = new SqlParameter("@matrixSid", SqlDbType.Int);
			matrixSid.Direction = ParameterDirection.Output;
			Execute("spS_FFDefaultMatrixSid", new SqlParameter("@sid", sid), matrixSid);
			return Convert.ToInt32(matrixSid.Value);
		}

		/// <summary>
		/// The free-form entry ("FForm ...") followed by the master entries of its kind sharing a
		/// root word ("Master ...").
		/// </summary>
		public static ArrayList GetFFComparedDataList(int sid, string kind)
		{
			foreach (TempJALROFEN entry in GetFFGRWEntryList(sid.ToString(), kind).Values)
				return ComparedData(entry, "FForm ", 0);
			return new ArrayList();
		}

		/// <summary>
		/// Rows sid, status, matrix, mapped, description and subCategory: the entry with the status
		/// prefix, then the master entries of its kind sharing a root word, mapped "yes" when
		/// linked to the data set.
		/// </summary>
		internal static ArrayList ComparedData(TempJALROFEN entry, string status, int matrixDataSetSid)
		{
			int kindCode = Array.IndexOf(kinds, entry.Kind) + 1;
			DataTable table = new DataTable();
			foreach (string column in new string[] { "sid", "status", "matrix", "mapped", "description", "subCategory" })
				table.Columns.Add(column);
			table.Rows.Add(entry.Sid, status + types[kindCode - 1], matrixDataSetSid, "no", entry.Description, entry.SubCategorySid);
			string rootWords = new GRWCIndexingDBUtil().GetRootWords(entry.Description, "en-US").Replace(' ', ',');
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "spS_ComparedMasters", new SqlParameter("@kindCode", kindCode),
					new SqlParameter("@rootWords", rootWords), new SqlParameter("@matrixDataSetSid", matrixDataSetSid));
				while (reader.Read())
					table.Rows.Add(reader["sid"], "Master " + types[kindCode - 1], matrixDataSetSid, reader["mapped"], reader["description"], 0);
			}
			return new ArrayList(table.DefaultView);
		}

		/// <summary>
		/// Makes a free-form entry a master entry of its kind, indexed under its root words;
		/// returns the master's sid.
		/// </summary>
		public static int ConvertFFToMaster(int sid, int adminSid, string kind, string description)
		{
			int kindCode = Array.IndexOf(kinds, kind) + 1;
			int newSid = JobMatrixService.SaveMaster(kindCode, 0, description, true, 0, 0, adminSid);
			JobMatrixService.JALROFENUpdateMapEnglishWords(newSid, kindCode, new GRWCIndexingDBUtil().GetRootWords(description, "en-US"));
			DeleteFFEntry(sid, kind);
			return newSid;
		}

		/// <summary>
		/// Makes a free-form character a master character of a sub-category.
		/// </summary>
		public static void ConvertFFcharacterToMaster(int sid, int adminSid, int subCategorySid, string description)
		{
			SqlParameter newSid = new SqlParameter("@newSid", SqlDbType.Int);
			newSid.Direction = ParameterDirection.Output;
			Execute("spI_FFCharacterToMaster", new SqlParameter("@sid", sid), new SqlParameter("@adminSid", adminSid),
				new SqlParameter("@subCategorySid", subCategorySid), new SqlParameter("@description", description), newSid);
			JobMatrixService.JALROFENUpdateMapEnglishWords(Convert.ToInt32(newSid.Value), 4, new GRWCIndexingDBUtil().GetRootWords(description, "en-US"));
		}

		public static void DeleteFFEntry(int sid, string kind)
		{
			Execute("spD_FFEntry", new SqlParameter("@sid", sid));
		}

		/// <summary>
		/// Clicks and registrations of the mass mails a day, for one source ("0" = all) and a
		/// date range (yyyy-M-dd, the upper bound excluded; "0" = no range): the date, clicks and
		/// registrations by mail and language, and each mail's total.
		/// </summary>
		public static DataSet GetMassMailList(string heardFrom, string dateFrom, string dateTo)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				return SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "spS_MassMailList",
					new SqlParameter("@heardFrom", heardFrom), new SqlParameter("@dateFrom", dateFrom), new SqlParameter("@dateTo", dateTo));
			}
		}

		private static void Execute(string procedure, params SqlParameter[] parameters)
		{
			using (SqlConnection conn = new SqlConnection(SqlHelper.CONN_STRING_NON_DTC))
			{
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, procedure, parameters);
			}
		}
	}
}
